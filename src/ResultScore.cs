/*
 * Shows the finished score and its grade, then passes the score on for ranking. Start prints
 * PlayGameResultKey padded to five digits, so 420 shows as 00420. It shows the new-record badge if
 * the score beats the stored RankingKey1, and copies the score into PlayScoreKey.
 */
using UnityEngine;

public class ResultScore : MonoBehaviour {

    int _ScoreKey;

    int _Ranking1;

    public GameObject _C;

    public GameObject _B;

    public GameObject _A;

    public GameObject _S;

    public GameObject _NewRecord;
   
    // Use this for initialization
    void Start () {

        //前のシーンで取得したキーを取る
        _ScoreKey = PlayerPrefs.GetInt("PlayGameResultKey");

        //一位の記録を参照
        _Ranking1 = PlayerPrefs.GetInt("RankingKey1");

        //　取得した数値を文字列に変換
        GetComponent<UnityEngine.UI.Text>().text = _ScoreKey.ToString("00000");

        if (_ScoreKey > _Ranking1)
        {
            _NewRecord.SetActive(true);
        }

        // Grade bands are C below 10000, B up to 19999, A up to 24999, and S from 25000. For
        // example, 24999 gives A and 25000 gives S.
        if (_ScoreKey < 10000)
        {
            _C.gameObject.SetActive(true);
        }

        else if (_ScoreKey < 20000)
        {
            _B.gameObject.SetActive(true);
        }

        else if (_ScoreKey < 25000)
        {
            _A.gameObject.SetActive(true);
        }

        else if (_ScoreKey < 30000)
        {
            _S.gameObject.SetActive(true);
        }

        else
        {
            _S.gameObject.SetActive(true);
        }

        //　結果のスコアをランキングシーン用にセットする
        PlayerPrefs.SetInt("PlayScoreKey", _ScoreKey);

    }
	

    
}
