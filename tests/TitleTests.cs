using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests : Scene
{
    [Fact]
    public void ButtonsLoadTheirScenesAfterTheWait()
    {
        UIButtonManager buttons = Obj("UIButtonManager", typeof(UIButtonManager)).GetComponent<UIButtonManager>();

        buttons.onStartButton();
        Engine.Play(0.7f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Engine.Play(0.1f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("TitleShopBgmKey"));

        buttons = Obj("UIButtonManager", typeof(UIButtonManager)).GetComponent<UIButtonManager>();
        buttons.onShopButton();
        Engine.Play(0.8f);
        Assert.Equal("OptionScene", SceneManager.GetActiveScene().name);
    }
}
