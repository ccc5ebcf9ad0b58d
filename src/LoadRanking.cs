/*
 * Keeps a local top-five score list and fetches the online ranking before moving to the ranking
 * scene. Start merges the last play score into RankingKey1–5 in PlayerPrefs. onRanking then shows
 * the loading panel, pushes the local best to the player's NCMB HighScoreRanking row, and after
 * one second reads the top nine rows into the GetAll* PlayerPrefs keys. Meanwhile Update fills the
 * loading slider each frame, and the scene changes once the ranking read sets it to exactly 1. The
 * push and the read run independently; only the fixed one-second wait separates them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using NCMB;

public class LoadRanking : MonoBehaviour
{
    //-import----------------------------------------------------------

    //送信用クラス
    private string PlayName;    //プレイヤー名(NCMB)
    /// <summary>
    /// Local best, taken from RankingKey1 and sent as the row's HighScore.
    /// </summary>
    private int PlayRanking;    //プレイヤーのハイスコア(NCMB)
    /// <summary>
    /// Costume index, sent as the row's AvaterType.
    /// </summary>
    private int AvaType;        //プレイヤーの衣装(NCMB)

    /// <summary>
    /// Loading bar; an exact value of 1 is the signal Update uses to change scene.
    /// </summary>
    public Slider Slider;       //スライダー
    public GameObject Panel;    //ローディング
    /// <summary>
    /// Read from PlayScoreKey, which is reset to 0 only after the score enters the list.
    /// </summary>
    private int playScore;      //プレイヤーのスコア(端末)


    /// <summary>
    /// Mirror of RankingKey1 to RankingKey5, largest first; missing keys read as 0.
    /// </summary>
    private int ranking1;
    private int ranking2;
    private int ranking3;
    private int ranking4;
    private int ranking5;

    void Start()
    {
        playScore = PlayerPrefs.GetInt("PlayScoreKey");
        ranking1 = PlayerPrefs.GetInt("RankingKey1");
        ranking2 = PlayerPrefs.GetInt("RankingKey2");
        ranking3 = PlayerPrefs.GetInt("RankingKey3");
        ranking4 = PlayerPrefs.GetInt("RankingKey4");
        ranking5 = PlayerPrefs.GetInt("RankingKey5");

        // Inserts the score at the first rank it strictly beats, shifts the lower ranks down and
        // drops the old fifth. E.g. with 500, 400, 300, 200, 100 and a score of 350, the third
        // branch runs and gives 500, 400, 350, 300, 200. A tie does not beat an entry, so a score
        // of 300 would land fourth.
        if (playScore > ranking1)
        {
            //1位のとき
            PlayerPrefs.SetInt("RankingKey5", ranking4);
            // Each field is read back after its write, so the fields and PlayerPrefs stay the
            // same.
            ranking5 = PlayerPrefs.GetInt("RankingKey5");
            PlayerPrefs.SetInt("RankingKey4", ranking3);
            ranking4 = PlayerPrefs.GetInt("RankingKey4");
            PlayerPrefs.SetInt("RankingKey3", ranking2);
            ranking3 = PlayerPrefs.GetInt("RankingKey3");
            PlayerPrefs.SetInt("RankingKey2", ranking1);
            ranking2 = PlayerPrefs.GetInt("RankingKey2");
            PlayerPrefs.SetInt("RankingKey1", playScore);
            ranking1 = PlayerPrefs.GetInt("RankingKey1");
            // A score below all five entries matches no branch and stays stored in PlayScoreKey.
            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }
        else if (playScore > ranking2)
        {
            //2位のとき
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
        else if (playScore > ranking3)
        {
            //3位のとき
            PlayerPrefs.SetInt("RankingKey5", ranking4);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");
            PlayerPrefs.SetInt("RankingKey4", ranking3);
            ranking4 = PlayerPrefs.GetInt("RankingKey4");
            PlayerPrefs.SetInt("RankingKey3", playScore);
            ranking3 = PlayerPrefs.GetInt("RankingKey3");
            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }
        else if (playScore > ranking4)
        {
            //4位のとき
            PlayerPrefs.SetInt("RankingKey5", ranking4);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");
            PlayerPrefs.SetInt("RankingKey4", playScore);
            ranking4 = PlayerPrefs.GetInt("RankingKey4");
            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }
        else if (playScore > ranking5)
        {
            //5位のとき
            PlayerPrefs.SetInt("RankingKey5", playScore);
            ranking5 = PlayerPrefs.GetInt("RankingKey5");
            PlayerPrefs.SetInt("PlayScoreKey", 0);
        }
    }

    //-Rankring----------------------------------------------------------

    public void onRanking()
    {
        PlayerPrefs.SetInt("TitleShopBgmKey", 1);       //ランキングのBGM_ON
        // The push and the read are both asynchronous, so onRanking returns at once; their
        // callbacks run whenever NCMB answers.
        Panel.SetActive(true);
        SearchInHighScore();
        StartCoroutine(GetRanking());
    }
    /// <summary>
    /// Updates every HighScoreRanking row whose UserName equals the saved player name. Rows are
    /// never created here, so a name with no row sends nothing.
    /// </summary>
    private void SearchInHighScore()
    {
        // Read at call time, so these values already include Start's merge of the last score.
        AvaType = PlayerPrefs.GetInt("AvaTypeKey");             //衣装をロード
        PlayName = PlayerPrefs.GetString("PlayerNameKey");      //ユーザーネームをロード
        PlayRanking = PlayerPrefs.GetInt("RankingKey1");        //ハイスコアをロード

        //クラス(ハイスコアランキング)呼び出し
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("HighScoreRanking");
        query.WhereEqualTo("UserName", PlayName);
        //ハイスコアランキングの中から同じユーザー名を探して比較する
        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            if (e == null)
            {
                // Several rows with the same name are each checked and saved.
                foreach(NCMBObject obj in objList)
                {
                    // A row at 0 takes the local best, even if that is also 0. A lower positive
                    // score is raised, and rows that are equal or higher stay as they are.
                    if (Convert.ToInt32(obj["HighScore"]) == 0)
                    {
                        //データベースが初期値の時
                        obj["HighScore"] = PlayRanking;
                        obj["AvaterType"] = AvaType;
                        // SaveAsync is started without a callback, so its result is not checked
                        // here.
                        obj.SaveAsync();
                    }

                    else if ((Convert.ToInt32(obj["HighScore"])) < PlayRanking)
                    {
                        //ハイスコアがユーザー名のハイスコアの一位より低い場合
                        //ユーザー名のハイスコアを変更する
                        obj["HighScore"] = PlayRanking;                //ハイスコアの書き換え
                        obj["AvaterType"] = AvaType;                    //衣装の書き換え
                        obj.SaveAsync();                                //データベースに保存
                        // The slider is nudged only when a row is raised; the ranking read fills
                        // the rest.
                        Slider.value += 0.005f;
                    }
                }
            }
            else
            {
                //データの取得に失敗した場合
                Debug.Log("エラーが発生しました");
                // A failed search switches straight to ErrorScene.
                UnityEngine.SceneManagement.SceneManager.LoadScene("ErrorScene");
            }
        });
    }

    /// <summary>
    /// Waits one second, then reads the nine highest HighScore rows in descending order. Each
    /// rank's score and name are stored as strings and its costume as an int, under keys ending 1
    /// to 9.
    /// </summary>
    IEnumerator GetRanking()
    {
        //ロードポーズ
        yield return new WaitForSeconds(1.0f);

        //クラス(ハイスコアーランキング)を呼び出し
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("HighScoreRanking");
        query.OrderByDescending("HighScore");   //クラスのハイスコアを降順でソートする
        query.Limit = 9;                        //読み込みするデータ数を９件に限定
        //queryにセットされた条件でクラスから一致するデータを検索する
        query.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            // On failure nothing is stored, so the GetAll keys keep their earlier values.
            if (e != null)
            {
                //取得に失敗した場合
                Debug.Log("エラーが発生しました");
            }
            else
            {

                //取得に成功した場合
                List<string> listName = new List<string>();
                List<int> listHighScore = new List<int>();
                List<int> listAvaType = new List<int>();
                // Rows map to ranks by index, so index 0 is rank 1.
                for (int i = 0; i < objList.Count; ++i)
                {
                    string getName = Convert.ToString(objList[i]["UserName"]);
                    int getScore = Convert.ToInt32(objList[i]["HighScore"]);
                    int getAvatarType = Convert.ToInt32(objList[i]["AvaterType"]);

                    listName.Add(getName);              //Nリストに値を追加
                    listHighScore.Add(getScore);        //Sリストに値を追加
                    listAvaType.Add(getAvatarType);     //Aリストに値を追加

                }
                // Fewer than nine rows leave the lower ranks blank, with a score of 0.
                while (listName.Count < 9)
                {
                    listName.Add("");
                    listHighScore.Add(0);
                    listAvaType.Add(0);
                }
                // Padded ranks store the score "0", a blank name and costume 0.
                string setRanking1 = Convert.ToString(listHighScore[0]);        //ランキング
                string setName1 = listName[0];             //名前
                string setRanking2 = Convert.ToString(listHighScore[1]);     //ランキング
                string setName2 = listName[1];             //名前
                string setRanking3 = Convert.ToString(listHighScore[2]);     //ランキング
                string setName3 = listName[2];             //名前
                string setRanking4 = Convert.ToString(listHighScore[3]);     //ランキング
                string setName4 = listName[3];             //名前
                string setRanking5 = Convert.ToString(listHighScore[4]);     //ランキング
                string setName5 = listName[4];             //名前
                string setRanking6 = Convert.ToString(listHighScore[5]);     //ランキング
                string setName6 = listName[5];             //名前
                string setRanking7 = Convert.ToString(listHighScore[6]);     //ランキング
                string setName7 = listName[6];             //名前
                string setRanking8 = Convert.ToString(listHighScore[7]);     //ランキング
                string setName8 = listName[7];             //名前
                string setRanking9 = Convert.ToString(listHighScore[8]);     //ランキング
                string setName9 = listName[8];             //名前

                //それぞれの値を端末に送る
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey1", setRanking1);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey1", setName1);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey1", listAvaType[0]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey2", setRanking2);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey2", setName2);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey2", listAvaType[1]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey3", setRanking3);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey3", setName3);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey3", listAvaType[2]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey4", setRanking4);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey4", setName4);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey4", listAvaType[3]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey5", setRanking5);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey5", setName5);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey5", listAvaType[4]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey6", setRanking6);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey6", setName6);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey6", listAvaType[5]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey7", setRanking7);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey7", setName7);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey7", listAvaType[6]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey8", setRanking8);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey8", setName8);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey8", listAvaType[7]);
                UnityEngine.PlayerPrefs.SetString("GetAllScereKey9", setRanking9);
                UnityEngine.PlayerPrefs.SetString("GetAllPlayerKey9", setName9);
                UnityEngine.PlayerPrefs.SetInt("GetAllAvatypeKey9", listAvaType[8]);
            }
            // Set after both success and failure, so Update changes to RankingScene either way.
            Slider.value = 1.0f;                                                    //スライダーの値をアップ
        });
    }

    /// <summary>
    /// Runs every frame while this component is enabled, whether or not onRanking was called. The
    /// bar grows 0.01 per frame to about 1; the end of the ranking read fills it, and the scene
    /// changes on the next frame.
    /// </summary>
    void Update ()
    {
        // Values above 0.99 but below 1 neither grow nor change the scene, so the bar waits there
        // until GetRanking sets exactly 1; SearchInHighScore's 0.005 nudges only speed up the
        // climb.
        if(Slider.value <= 0.99f)
        {
            Slider.value += 0.01f;
        }
        else if(Slider.value == 1.0f)
        {
            //ゲージが最大になった段階で遷移するようにしておく
            UnityEngine.SceneManagement.SceneManager.LoadScene("RankingScene");
        }
    }
}
