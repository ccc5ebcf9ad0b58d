using NCMB;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankingTests : Scene
{
    GameObject[] names = new GameObject[9], scores = new GameObject[9];
    GameObject[][] looks = new GameObject[9][];

    /// <summary>
    /// The ranking screen: nine name and score texts, nine rows of four outfit looks.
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
            for (int k = 0; k < 4; k++) looks[i][k] = Obj("Look" + (i + 1) + k);
            Engine.Set(ava, "_AvaType" + (i + 1), looks[i]);
            PlayerPrefs.SetString("GetAllScereKey" + (i + 1), "0");
        }
        board.GetComponent<RankingManager>()._RankingName = names;
        board.GetComponent<RankingManager>()._RankingScore = scores;
        return board;
    }

    /// <summary>
    /// Ten rows of "HighScoreRanking": P1 has 1000, P2 900 ... P10 100; P8 wore outfit 2.
    /// </summary>
    static void Server()
    {
        for (int i = 1; i <= 10; i++)
        {
            NCMBObject row = new NCMBObject("HighScoreRanking");
            row["UserName"] = "P" + i;
            row["HighScore"] = 1100 - i * 100;
            row["AvaterType"] = i == 8 ? 2 : 0;
            row.SaveAsync();
        }
    }

    void AssertBoard()
    {
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal("P" + (i + 1), names[i].GetComponent<Text>().text);
            Assert.Equal((1000 - i * 100).ToString("00000"), scores[i].GetComponent<Text>().text);
            for (int k = 0; k < 4; k++) Assert.Equal(k == (i == 7 ? 2 : 0), looks[i][k].activeSelf);
        }
    }

    [Fact]
    public void UpdateRankingRefreshesTheBoardWithRowEightsOutfit()
    {
        Server();
        GameObject board = Board();
        UpdateRanking update = Obj("UpdateRanking", typeof(UpdateRanking)).GetComponent<UpdateRanking>();
        update.Slider = Obj("Slider", typeof(Slider)).GetComponent<Slider>();
        update.Panel = Obj("Panel");
        Engine.Set(update, "_RankingObj", board);

        update.onRanking();
        Engine.Play(1.1f);

        AssertBoard();
    }
}
