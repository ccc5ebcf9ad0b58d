/*
 * Exercises the online ranking flow against rows saved with NCMBObject under "HighScoreRanking".
 * Server seeds the rows, and Board with Updater or Loader builds the screen objects and wires
 * their fields. onRanking runs the request, and Engine.Play gives the loading bar and the scene
 * change their time. Results are checked three ways: the server rows through Rows, the cached
 * GetAll PlayerPrefs keys, and the board's texts and active outfit looks, which AssertBoard
 * compares row by row. The names, scores and looks fields are filled by Board and read by
 * AssertBoard, so Board must run before any board assertion.
 */
using System.Collections.Generic;
using System.Linq;
using NCMB;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RankingTests : EngineTest
{
    GameObject[] names = new GameObject[9], scores = new GameObject[9];
    GameObject[][] looks = new GameObject[9][];

    /// <summary>
    /// The ranking screen: nine name and score texts, nine rows of four hidden outfit looks.
    /// </summary>
    GameObject Board()
    {
        GameObject board = Obj("Ranking", typeof(RankingManager), typeof(RankingAvaType));
        RankingAvaType ava = board.GetComponent<RankingAvaType>();
        for (int i = 0; i < 9; i++)
        {
            names[i] = Obj("Name" + (i + 1), typeof(Text));
            scores[i] = Obj("Score" + (i + 1), typeof(Text));
            looks[i] = new GameObject[4];
            for (int k = 0; k < 4; k++)
            {
                looks[i][k] = Obj("Look" + (i + 1) + k);
                looks[i][k].SetActive(false);
            }
            Engine.Set(ava, "_AvaType" + (i + 1), looks[i]);
            // Rows with no cached score get "0". With fewer than nine server rows, the lower ranks
            // are then expected to show "00000".
            if (PlayerPrefs.GetString("GetAllScereKey" + (i + 1)) == "") PlayerPrefs.SetString("GetAllScereKey" + (i + 1), "0");
        }
        board.GetComponent<RankingManager>()._RankingName = names;
        board.GetComponent<RankingManager>()._RankingScore = scores;
        return board;
    }

    /// <summary>
    /// Ten rows (or the first few) of "HighScoreRanking": P1 has 1000, P2 900 ... P10 100; P8 wore
    /// outfit 2.
    /// </summary>
    static void Server(int count = 10)
    {
        for (int i = 1; i <= count; i++)
        {
            // Scores fall by 100 per row: i = 1 gives 1000 and i = 10 gives 100.
            NCMBObject row = new NCMBObject("HighScoreRanking");
            row["UserName"] = "P" + i;
            row["HighScore"] = 1100 - i * 100;
            // Only the eighth row carries outfit 2, which lets the tests see an outfit value move
            // with its row.
            row["AvaterType"] = i == 8 ? 2 : 0;
            row.SaveAsync();
        }
    }

    /// <summary>
    /// The server's rows as "name score outfit", highest first.
    /// </summary>
    static List<string> Rows()
    {
        List<string> rows = null;
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("HighScoreRanking");
        query.OrderByDescending("HighScore");
        // The list is set inside the callback. The method returns whatever the list holds once
        // FindAsync returns, which is null if the callback has not run.
        query.FindAsync((found, e) => rows = found.Select(r => r["UserName"] + " " + r["HighScore"] + " " + r["AvaterType"]).ToList());
        return rows;
    }

    void AssertBoard(string[] order, int[] outfits)
    {
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(order[i], names[i].GetComponent<Text>().text);
            // Scores are expected five digits wide: rank 1 shows "01000" and rank 9 shows "00200".
            Assert.Equal((1000 - i * 100).ToString("00000"), scores[i].GetComponent<Text>().text);
            // Exactly the look whose index matches the row's outfit number is active; outfit 0
            // activates the first of the four.
            for (int k = 0; k < 4; k++) Assert.Equal(k == outfits[i], looks[i][k].activeSelf);
        }
    }

    static readonly string[] InOrder = { "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9" };

    LoadRanking Loader()
    {
        LoadRanking load = Make<LoadRanking>("LoadRanking");
        load.Slider = Obj("Slider", typeof(Slider)).GetComponent<Slider>();
        load.Panel = Obj("Panel");
        load.Panel.SetActive(false);
        return load;
    }

    UpdateRanking Updater(GameObject board)
    {
        UpdateRanking update = Make<UpdateRanking>("UpdateRanking");
        update.Slider = Obj("Slider", typeof(Slider)).GetComponent<Slider>();
        update.Panel = Obj("Panel");
        update.Panel.SetActive(false);
        Engine.Set(update, "_RankingObj", board);
        return update;
    }

    [Fact]
    public void LoadRankingRaisesThisPlayersRowCachesTheTopNineAndLoadsTheBoard()
    {
        Server();
        // The player's own row starts at 0. onRanking raises it to the stored best of 350 with
        // outfit 3, which places it eighth (index 7), after P1 to P7 at 1000 down to 400.
        NCMBObject mine = new NCMBObject("HighScoreRanking");
        mine["UserName"] = "Wen";
        mine["HighScore"] = 0;
        mine.SaveAsync();
        PlayerPrefs.SetString("PlayerNameKey", "Wen");
        PlayerPrefs.SetInt("RankingKey1", 350);
        PlayerPrefs.SetInt("AvaTypeKey", 3);
        LoadRanking load = Loader();
        // Two seconds of play pass before the press; a later test presses without this wait.
        Engine.Play(2f);

        load.onRanking();
        Assert.True(load.Panel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TitleShopBgmKey"));
        Assert.Equal("Wen 350 3", Rows()[7]);
        Engine.Play(1.1f);

        Assert.Equal("RankingScene", SceneManager.GetActiveScene().name);
        // Cache slot 8 holds the player's raised row. Slot 9 gets P8, pushed down to ninth,
        // together with its outfit 2.
        Assert.Equal("P1", PlayerPrefs.GetString("GetAllPlayerKey1"));
        Assert.Equal("1000", PlayerPrefs.GetString("GetAllScereKey1"));
        Assert.Equal("Wen", PlayerPrefs.GetString("GetAllPlayerKey8"));
        Assert.Equal("350", PlayerPrefs.GetString("GetAllScereKey8"));
        Assert.Equal(3, PlayerPrefs.GetInt("GetAllAvatypeKey8"));
        Assert.Equal(2, PlayerPrefs.GetInt("GetAllAvatypeKey9"));
    }

    [Fact]
    public void UpdateRankingRefreshesTheBoardWithRowEightsOutfitAndHidesItsPanel()
    {
        Server();
        UpdateRanking update = Updater(Board());
        Engine.Play(2f);

        update.onRanking();
        Assert.True(update.Panel.activeSelf);
        Engine.Play(1.1f);

        // Expects P1 to P9 in order with scores 1000 down to 200; only the eighth row, P8, shows
        // outfit 2.
        AssertBoard(InOrder, new[] { 0, 0, 0, 0, 0, 0, 0, 2, 0 });
        Assert.False(update.Panel.activeSelf);
    }

    [Fact]
    public void PressBeforeTheBarFillsStillLoadsTheBoardAndHidesThePanel()
    {
        Server();

        // There is no wait before this press, yet the board still loads and the update panel still
        // hides.
        Loader().onRanking();
        Engine.Play(1.1f);
        Assert.Equal("RankingScene", SceneManager.GetActiveScene().name);

        UpdateRanking update = Updater(Board());
        update.onRanking();
        Engine.Play(1.1f);
        Assert.False(update.Panel.activeSelf);
    }

    [Fact]
    public void FewerThanNineRowsLeaveTheLowerRanksBlank()
    {
        // With only three rows, cache slot 3 holds P3 and slot 4 keeps the "0" score.
        Server(3);
        LoadRanking load = Loader();
        Engine.Play(2f);
        load.onRanking();
        Engine.Play(1.1f);
        Assert.Equal("RankingScene", SceneManager.GetActiveScene().name);
        Assert.Equal("P3", PlayerPrefs.GetString("GetAllPlayerKey3"));
        Assert.Equal("0", PlayerPrefs.GetString("GetAllScereKey4"));

        UpdateRanking update = Updater(Board());
        Engine.Play(2f);
        update.onRanking();
        Engine.Play(1.1f);
        Assert.Equal("P3", names[2].GetComponent<Text>().text);
        // Empty ranks show a blank name and a zero score.
        Assert.Equal("", names[8].GetComponent<Text>().text);
        Assert.Equal("00000", scores[8].GetComponent<Text>().text);
        Assert.False(update.Panel.activeSelf);
    }

    [Fact]
    public void UnknownPlayerNameChangesNoRow()
    {
        Server();
        // The snapshot is taken before the press, so the comparison covers every field of every
        // row.
        List<string> before = Rows();
        PlayerPrefs.SetString("PlayerNameKey", "Nobody");
        PlayerPrefs.SetInt("RankingKey1", 5000);

        Loader().onRanking();
        Updater(Board()).onRanking();
        Engine.Play(1.1f);

        Assert.Equal(before, Rows());
    }

    [Fact]
    public void ServerErrorLoadsTheErrorScene()
    {
        // No rows were saved in this test; the load and the update are both expected to end in
        // ErrorScene.
        Loader().onRanking();
        Assert.Equal("ErrorScene", SceneManager.GetActiveScene().name);

        // Resets the active scene name so the second assert sees a new load.
        SceneManager.LoadScene("");
        Updater(Board()).onRanking();
        Assert.Equal("ErrorScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BoardShowsTheCachedNamesScoresAndOutfits()
    {
        // Cached values are written before Board builds the screen, and one frame is enough for
        // the board to show them.
        int[] outfits = { 1, 2, 3, 0, 1, 2, 3, 3, 1 };
        for (int i = 0; i < 9; i++)
        {
            PlayerPrefs.SetString("GetAllPlayerKey" + (i + 1), "Q" + (i + 1));
            PlayerPrefs.SetString("GetAllScereKey" + (i + 1), (1000 - i * 100).ToString());
            PlayerPrefs.SetInt("GetAllAvatypeKey" + (i + 1), outfits[i]);
        }
        Board();

        Engine.Play(1 / 60f);

        AssertBoard(new[] { "Q1", "Q2", "Q3", "Q4", "Q5", "Q6", "Q7", "Q8", "Q9" }, outfits);
    }
}
