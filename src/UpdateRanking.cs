/*
 * Submits the player's saved score to the NCMB data store class "HighScoreRanking" and then
 * downloads the top nine entries for the ranking screen. onRanking shows a loading panel and
 * starts SearchInHighScore, which raises the matching user's stored high score if the new one is
 * larger. It also starts GetRanking, which after one second fetches the nine best rows, saves them
 * into PlayerPrefs and asks RankingAvaType and RankingManager to redraw. Update animates the
 * loading slider and closes the panel once the download callback fills it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NCMB;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class UpdateRanking : MonoBehaviour {

    //初期化処理
    string PlayName; //名前
    /// <summary>
    /// PlayName, PlayRanking and AvaType are fields filled in SearchInHighScore and read later
    /// inside its query callback.
    /// </summary>
    int PlayRanking; //スコア
    int AvaType;    //アバの種類を格納する
    
    //ロード画面
    public Slider Slider;
    /// <summary>
    /// Shown by onRanking and hidden by Update once Slider.value reaches exactly 1.
    /// </summary>
    public GameObject Panel;


    //クラス
    RankingAvaType _RankingAvaType;
    /// <summary>
    /// Both are fetched from _RankingObj each time onRanking runs; that object must carry both
    /// components for the redraw calls in the download callback.
    /// </summary>
    RankingManager _RankingManager;

    [SerializeField]
    [Header("【RankingManagerを持ってくる】")]
    //RankingManagerを持ってくるための箱
    GameObject _RankingObj;

    //ランキング画面遷移
    public void onRanking(){

        //コンポーネントを取得してくる
        _RankingAvaType = _RankingObj.GetComponent<RankingAvaType>();
        _RankingManager = _RankingObj.GetComponent<RankingManager>();

        //通信待ち画面を表示
        Panel.SetActive(true);
        //ハイスコアに登録されているかを確認
        SearchInHighScore();
        //ランキングを取得する
        StartCoroutine(GetRanking());
    }

    //ニフクラからユーザー情報を取得する
    void SearchInHighScore(){

        //保存された情報を取得する
        AvaType = PlayerPrefs.GetInt("AvaTypeKey");
        PlayName = PlayerPrefs.GetString("PlayerNameKey");
        // RankingKey1 holds the score that is compared and uploaded; AvaTypeKey above is the
        // outfit number ChangeDressUp stores, 0 to 3.
        PlayRanking = PlayerPrefs.GetInt("RankingKey1");

        //データベース内からユーザー情報を調べる
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("HighScoreRanking");
        //ユーザー名で検索
        query.WhereEqualTo("UserName",PlayName);

        //条件にあったデータを取得する
        query.FindAsync ((List<NCMBObject> objList,NCMBException e) => {
            //データ取得処理が成功した時の処理
            if (e == null) {

                // Every row whose UserName equals the saved name is processed; with no match the
                // list is empty and nothing is saved.
                foreach (NCMBObject obj in objList) {

                    //ハイスコアの値
                    int HighScore = System.Convert.ToInt32 (obj["HighScore"]);
                    
                    //ハイスコアにゲームスコアを新規登録する
                    if (HighScore == 0) {

                        //ハイスコアを新規登録する
                        obj["HighScore"] = PlayRanking;
                        obj["AvaterType"] = AvaType;//アバタータイプ保存

                        //保存する
                        obj.SaveAsync ();

                        //ハイスコアにゲームスコアを更新する
                    } else {

                        // A stored score of 0 is always replaced; otherwise only a strictly larger
                        // score wins. With 500 stored, a new 700 saves 700 and the current outfit,
                        // while a new 300 or 500 leaves the row unchanged.
                        if (PlayRanking > HighScore) {

                            //ハイスコアを更新する
                            obj["HighScore"] = PlayRanking;
                            obj["AvaterType"] = AvaType; //アバタータイプ保存

                            //保存する
                            obj.SaveAsync ();

                        }
                    }
                }
                //失敗時
            } else {
                // Only failures of this first query switch scenes; errors in GetRanking are logged
                // without leaving the scene.
                Debug.Log ("エラーが発生しました");

                //エラーが出ていたら自動的にエラー用のシーンを読み込むようにする
                //※アプリのレビューで落ちた場合に日本語で表示されるシーンを作るため
                SceneManager.LoadScene("ErrorScene");
            }

        });
    }


    ////ハイスコア取得
    IEnumerator GetRanking(){

        // The one-second wait is the only spacing between this download and the SaveAsync started
        // in SearchInHighScore; neither call waits for the other.
        yield return new WaitForSeconds(1f);

        //ニフクラで作ったデータストア名を入れラインキングを取得する
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject> ("HighScoreRanking");

        //スコアの大きい順に表示する
        query.OrderByDescending("HighScore");

        //Limitで順位の表示数を変更できる。今回は9にしている
        query.Limit = 9;


        //条件にあったデータを取得する
        query.FindAsync ((List<NCMBObject> objList,NCMBException e) => 
            {
            //取得失敗時の処理
            if (e != null) {
                // On failure, PlayerPrefs and the displays keep their previous values, but the
                // slider is still set to 1 below, so the loading panel closes either way.
                Debug.Log ("エラーが発生しました");
            } else {

                //List宣言
                List<string> NameList = new List<string> ();
                List<int> ScoreList = new List<int> ();
                List<int> AvatypeList = new List<int> ();

                //保存されたスコアを順に並び変えnameに代入し、Listに追加する
                for (int i = 0; i < objList.Count; i++) {
                    // Rows arrive in descending HighScore order with at most nine entries, so list
                    // index i is rank i + 1.
                    string name = System.Convert.ToString (objList[i]["UserName"]);
                    ScoreList.Add(System.Convert.ToInt32 (objList [i]["HighScore"]));
                    // The outfit is read from the row's "AvaterType" field, the same name
                    // SearchInHighScore writes.
                    AvatypeList.Add (System.Convert.ToInt32 (objList[i]["AvaterType"]));
                    NameList.Add (name);
                }

                // Fewer than nine records leave the lower ranks blank, with a score of 0.
                while (NameList.Count < 9) {
                    NameList.Add ("");
                    ScoreList.Add (0);
                    AvatypeList.Add (0);
                }


                //順位1
                string Hiscore1 = System.Convert.ToString (ScoreList [0]);
                // Scores become strings here and are stored as strings; RankingManager turns them
                // back into ints for display.
                string Hiname1 = NameList [0];

                //順位2
                string Hiscore2 = System.Convert.ToString (ScoreList [1]);
                string Hiname2 = NameList [1];

                //順位3
                string Hiscore3 = System.Convert.ToString (ScoreList [2]);
                string Hiname3 = NameList [2];

                //順位4
                string Hiscore4 = System.Convert.ToString (ScoreList [3]);
                string Hiname4 = NameList [3];

                //順位5
                string Hiscore5 = System.Convert.ToString (ScoreList [4]);
                string Hiname5 = NameList [4];

                //順位6
                string Hiscore6 = System.Convert.ToString (ScoreList [5]);
                string Hiname6 = NameList [5];

                //順位7
                string Hiscore7 = System.Convert.ToString (ScoreList [6]);
                string Hiname7 = NameList [6];

                //順位8
                string Hiscore8 = System.Convert.ToString (ScoreList [7]);
                string Hiname8 = NameList [7];

                //順位9
                string Hiscore9 = System.Convert.ToString (ScoreList [8]);
                string Hiname9 = NameList [8];



                //順位を保存しておく
                PlayerPrefs.SetString ("GetAllScereKey1", Hiscore1);
                PlayerPrefs.SetString ("GetAllPlayerKey1", Hiname1);
                PlayerPrefs.SetInt("GetAllAvatypeKey1",AvatypeList[0]);

                PlayerPrefs.SetString ("GetAllScereKey2", Hiscore2);
                PlayerPrefs.SetString ("GetAllPlayerKey2", Hiname2);
                PlayerPrefs.SetInt("GetAllAvatypeKey2",AvatypeList[1]);

                PlayerPrefs.SetString ("GetAllScereKey3", Hiscore3);
                PlayerPrefs.SetString ("GetAllPlayerKey3", Hiname3);
                PlayerPrefs.SetInt("GetAllAvatypeKey3",AvatypeList[2]);

                PlayerPrefs.SetString ("GetAllScereKey4", Hiscore4);
                PlayerPrefs.SetString ("GetAllPlayerKey4", Hiname4);
                PlayerPrefs.SetInt("GetAllAvatypeKey4",AvatypeList[3]);

                PlayerPrefs.SetString ("GetAllScereKey5", Hiscore5);
                PlayerPrefs.SetString ("GetAllPlayerKey5", Hiname5);
                PlayerPrefs.SetInt("GetAllAvatypeKey5",AvatypeList[4]);

                PlayerPrefs.SetString ("GetAllScereKey6", Hiscore6);
                PlayerPrefs.SetString ("GetAllPlayerKey6", Hiname6);
                PlayerPrefs.SetInt("GetAllAvatypeKey6",AvatypeList[5]);

                PlayerPrefs.SetString ("GetAllScereKey7", Hiscore7);
                PlayerPrefs.SetString ("GetAllPlayerKey7", Hiname7);
                PlayerPrefs.SetInt("GetAllAvatypeKey7",AvatypeList[6]);

                PlayerPrefs.SetString ("GetAllScereKey8", Hiscore8);
                PlayerPrefs.SetString ("GetAllPlayerKey8", Hiname8);
                // RankingAvaType reads the rank-8 outfit from this key.
                PlayerPrefs.SetInt("GetAllAvatypeKey8",AvatypeList[7]);

                PlayerPrefs.SetString ("GetAllScereKey9", Hiscore9);
                PlayerPrefs.SetString ("GetAllPlayerKey9", Hiname9);
                // All 27 keys are written before the two redraw calls below, so both components
                // read this download's values.
                PlayerPrefs.SetInt("GetAllAvatypeKey9",AvatypeList[8]);


                //ランキング表示：アバー
                _RankingAvaType.onReAvaType();

                //ランキング表示：テキスト
                _RankingManager.onReRanking();

            }

            //スライダーを上昇させる
            Slider.value = 1.0f;
        });


    }



    //スライダーが上昇し終わったらパネルを非表示にする。
    void Update(){
        // Adds 0.01 per frame up to about 1. The end of the ranking read fills the bar, so the
        // panel closes on the next frame.
        if(Slider.value <= 0.99f){
            // Update runs every frame whether or not Panel is shown, so after a reset the bar
            // starts climbing again from 0; about 100 frames take it from 0 past 0.99.
            Slider.value += 0.01f;
        }else if(Slider.value == 1.00f){
            Slider.value = 0f;
            // Hiding Panel here is the only step in this class that ends the loading screen.
            Panel.SetActive(false);
        }
    }


}
