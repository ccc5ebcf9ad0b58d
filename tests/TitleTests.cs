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

    [Fact]
    public void TimerAtZeroClearsTheAdRewardCount()
    {
        GameObject timer = Obj("Timer", typeof(TimerScript));
        GameObject text = Obj("TimerText", typeof(UnityEngine.UI.Text));
        text.transform.parent = timer.transform;
        GameObject off = Obj("OffButton");
        TimerScript script = timer.GetComponent<TimerScript>();
        Engine.Set(script, "minute", 0);
        Engine.Set(script, "seconds", 2f);
        Engine.Set(script, "_OffButton", off);
        PlayerPrefs.SetInt("AdReWardNumberKey", 5);

        Engine.Play(2.1f);

        Assert.Equal(0, PlayerPrefs.GetInt("AdReWardNumberKey"));
        Assert.False(off.activeSelf);
        Assert.Equal("00:00", text.GetComponent<UnityEngine.UI.Text>().text);
    }
}
