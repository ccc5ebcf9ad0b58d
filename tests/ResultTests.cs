/*
 * Checks the result screen and the local top-five list, using PlayerPrefs as both input and
 * output. Result stores a score and a best, builds the score text with five hidden rank and record
 * objects in its fields, and runs one frame. Shown then tells which of those objects are active,
 * since GameObject.Find returns only active objects. Other tests cover the button fade-in, the
 * share text and screenshot, and how a play score is placed in the top five.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ResultTests : EngineTest
{
    static ResultScore Result(int score, int best)
    {
        PlayerPrefs.SetInt("PlayGameResultKey", score);
        PlayerPrefs.SetInt("RankingKey1", best);
        ResultScore result = Make<ResultScore>("Score", typeof(Text));
        // Each object is named after its field, so Shown can look it up by that name.
        foreach (string field in new[] { "_C", "_B", "_A", "_S", "_NewRecord" }) Put(result, field, false);
        Engine.Play(1 / 60f);
        return result;
    }

    static bool Shown(string name) => GameObject.Find(name) != null;

    [Fact]
    public void ResultShowsScoreRankAndNewRecordAndFadesTheButtonsIn()
    {
        // 12345 against a best of 10000 gives rank B plus the new-record mark, and the score is
        // copied to PlayScoreKey.
        ResultScore result = Result(12345, 10000);

        Assert.Equal("12345", result.GetComponent<Text>().text);
        Assert.True(Shown("_B") && Shown("_NewRecord"));
        Assert.False(Shown("_C") || Shown("_A") || Shown("_S"));
        Assert.Equal(12345, PlayerPrefs.GetInt("PlayScoreKey"));

        FadeButtonObj fade = Make<FadeButtonObj>("FadeButtons");
        GameObject[] buttons = { Obj("Retry", typeof(Image)), Obj("Title", typeof(Image)), Obj("Ticket", typeof(Image)), Obj("Sns", typeof(Image)) };
        (fade._RetryButton, fade._TitleButton, fade._TicketButton, fade._Sns) = (buttons[0], buttons[1], buttons[2], buttons[3]);
        // The buttons stay hidden at 1.9 s, appear by 2.1 s, and keep getting more opaque over the
        // next 0.5 s.
        Engine.Play(1.9f);
        foreach (GameObject b in buttons) Assert.False(b.activeSelf);
        Engine.Play(0.2f);
        float shown = buttons[0].GetComponent<Image>().color.a;
        Engine.Play(0.5f);
        foreach (GameObject b in buttons)
        {
            Assert.True(b.activeSelf);
            Assert.True(b.GetComponent<Image>().color.a > shown);
        }
    }

    [Fact]
    public void RankBoundsAndNewRecord()
    {
        // Rank bounds: below 10000 is C, 10000 to 19999 is B, 20000 to 24999 is A, and 25000 and
        // up is S. With a best of 30000, even a score of 30000 is no new record.
        foreach ((int score, string rank) in new[] {
            (9999, "_C"), (10000, "_B"), (19999, "_B"), (20000, "_A"),
            (24999, "_A"), (25000, "_S"), (30000, "_S") })
        {
            // Clearing between cases keeps Find from seeing the previous case's objects.
            Engine.Clear();
            Result(score, 30000);
            Assert.True(Shown(rank), score + " shows " + rank);
            Assert.Single(new[] { "_C", "_B", "_A", "_S" }, r => Shown(r));
            Assert.False(Shown("_NewRecord"));
        }
    }

    [Fact]
    public void ShareCarriesScoreLinksAndScreenshot()
    {
        string image = Path.Combine(Application.persistentDataPath, "image.png");
        // Deleting the file first means its existence afterwards shows this run wrote it.
        if (File.Exists(image)) File.Delete(image);
        PlayerPrefs.SetInt("PlayGameResultKey", 12345);
        SocialConnector.ShareController1 share = Make<SocialConnector.ShareController1>("Share");

        // The share output goes to the console, so Log captures it for the checks on the message,
        // both store links and the image path.
        string log = Log(() =>
        {
            share._share();
            Engine.Play(1.1f);
        });

        Assert.True(File.Exists(image));
        Assert.Contains("スコア12345点を獲得！", log);
        Assert.Contains("https://itunes.apple.com/us/app//id0000000000", log);
        Assert.Contains("https://play.google.com/store/apps/details?id=com.example.game", log);
        Assert.Contains(image, log);

        ShareController creators = Make<ShareController>("Creators");
        log = Log(() => { creators.onSocialButton01(); creators.onSocialButton02(); });
        Assert.Contains("OpenURL http://twitter.com/creator_one", log);
        Assert.Contains("OpenURL http://twitter.com/creator_two", log);
    }

    static int[] TopFive()
    {
        int[] top = new int[5];
        for (int i = 0; i < 5; i++) top[i] = PlayerPrefs.GetInt("RankingKey" + (i + 1));
        return top;
    }

    /// <summary>
    /// Sets the list to 90, 70, 50, 30, 10 and stores the score to place.
    /// </summary>
    static void SetTopFive(int score)
    {
        PlayerPrefs.SetInt("PlayScoreKey", score);
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("RankingKey" + (i + 1), 90 - i * 20);
    }

    [Fact]
    public void PlayScoreTakesItsPlaceInTheTopFive()
    {
        // 60 goes in third and 10 drops off; the score key is then cleared and GameScene loads.
        // LoadRanking does the same on its first frame, where 100 goes in first.
        SetTopFive(60);
        Make<PowerScoreScript>("PowerScore");
        Engine.Play(1 / 60f);
        Assert.Equal(new[] { 90, 70, 60, 50, 30 }, TopFive());
        Assert.Equal(0, PlayerPrefs.GetInt("PlayScoreKey"));
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);

        SetTopFive(100);
        LoadRanking load = Make<LoadRanking>("LoadRanking");
        load.Slider = Obj("Slider", typeof(Slider)).GetComponent<Slider>();
        Engine.Play(1 / 60f);
        Assert.Equal(new[] { 100, 90, 70, 50, 30 }, TopFive());
        Assert.Equal(0, PlayerPrefs.GetInt("PlayScoreKey"));
    }

    [Fact]
    public void ScoreThatPlacesNowhereChangesNothing()
    {
        // 10 only ties the last entry, so the list and the score key stay as they were.
        SetTopFive(10);
        Make<PowerScoreScript>("PowerScore");
        Engine.Play(1 / 60f);

        Assert.Equal(new[] { 90, 70, 50, 30, 10 }, TopFive());
        Assert.Equal(10, PlayerPrefs.GetInt("PlayScoreKey"));
    }
}
