/*
 * Inserts the last play score into a top-five table kept in PlayerPrefs, then loads GameScene.
 * Start finds the first rank the score strictly beats and shifts every lower entry down one slot,
 * dropping the old fifth. It writes the score into the freed slot and resets PlayScoreKey to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PowerScoreScript : MonoBehaviour {

    int playScore;
    int ranking1;
    int ranking2;
    int ranking3;
    int ranking4;
    int ranking5;

    void Start () {

        // A missing key reads as 0, so with an empty table any positive score takes rank 1. A
        // score equal to an entry does not pass it, because each test uses >.
        playScore = PlayerPrefs.GetInt("PlayScoreKey");


        ranking1 = PlayerPrefs.GetInt("RankingKey1");

        ranking2 = PlayerPrefs.GetInt("RankingKey2");

        ranking3 = PlayerPrefs.GetInt("RankingKey3");

        ranking4 = PlayerPrefs.GetInt("RankingKey4");

        ranking5 = PlayerPrefs.GetInt("RankingKey5");

        //1位
        if (playScore > ranking1)
        {
            // Writes go from slot 5 upward and use the ranking values read before any write, so
            // each entry is copied down before it is overwritten.
            PlayerPrefs.SetInt("RankingKey5", ranking4);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");

            PlayerPrefs.SetInt("RankingKey4", ranking3);
            ranking4 = PlayerPrefs.GetInt("RankingKey4");

            PlayerPrefs.SetInt("RankingKey3", ranking2);
            ranking3 = PlayerPrefs.GetInt("RankingKey3");

            PlayerPrefs.SetInt("RankingKey2", ranking1);
            ranking2 = PlayerPrefs.GetInt("RankingKey2");

            PlayerPrefs.SetInt("RankingKey1", playScore);
            ranking1 = PlayerPrefs.GetInt("RankingKey1");

            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }

        //2位
        else if (playScore > ranking2)
        {
            PlayerPrefs.SetInt("RankingKey5", ranking4);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");

            PlayerPrefs.SetInt("RankingKey4", ranking3);
            ranking4 = PlayerPrefs.GetInt("RankingKey4");

            PlayerPrefs.SetInt("RankingKey3", ranking2);
            ranking3 = PlayerPrefs.GetInt("RankingKey3");

            PlayerPrefs.SetInt("RankingKey2", playScore);
            ranking2 = PlayerPrefs.GetInt("RankingKey2");

            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }

        //3位
        else if (playScore > ranking3)
        {
            // Example: with the table 500,400,300,200,100, a score of 350 fails the first two
            // tests and lands here. The table becomes 500,400,350,300,200, and the old 100 is
            // dropped.
            PlayerPrefs.SetInt("RankingKey5", ranking4);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");

            PlayerPrefs.SetInt("RankingKey4", ranking3);
            ranking4 = PlayerPrefs.GetInt("RankingKey4");

            PlayerPrefs.SetInt("RankingKey3", playScore);
            ranking3 = PlayerPrefs.GetInt("RankingKey3");

            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }

        //　4位
        else if (playScore > ranking4)
        {
            PlayerPrefs.SetInt("RankingKey5", ranking4);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");

            PlayerPrefs.SetInt("RankingKey4", playScore);
            ranking4 = PlayerPrefs.GetInt("RankingKey4");

            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }

        //　5位
        else if (playScore > ranking5)
        {
            PlayerPrefs.SetInt("RankingKey5", playScore);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");

            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }


        // Every path reaches this load. When the score beats no entry, PlayScoreKey is left as it
        // was.
        SceneManager.LoadScene("GameScene");
    }
	

}
