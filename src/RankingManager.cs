/*
 * Fills nine name labels and nine score labels of a ranking screen from PlayerPrefs keys that
 * UpdateRanking's GetRanking writes. Start does this once when the component starts, showing
 * whatever the last download saved, and onReRanking repeats the identical steps after a fresh
 * download. Index i of every array stands for rank i + 1, and the key numbers run from 1 to 9.
 */
using UnityEngine;
using NCMB;
using DG.Tweening;
using UnityEngine.UI;

public class RankingManager : MonoBehaviour {

    /// <summary>
    /// The array is created empty and filled in the Inspector. Start and onReRanking index slots 0
    /// to 8, so it needs at least nine objects, each carrying a Text component.
    /// </summary>
    [Header("【ユーザー名表示】")]
    public GameObject[] _RankingName = new GameObject[0];

    /// <summary>
    /// Same requirement as _RankingName: nine or more objects with a Text component, in rank order.
    /// </summary>
    [Header("【スコア表示】")]
    public GameObject[] _RankingScore = new GameObject[0];

    /// <summary>
    /// Raw score strings as read from PlayerPrefs, kept between calls and overwritten each time.
    /// </summary>
    string[] _Ranking = new string[9];

    /// <summary>
    /// Scores parsed from _Ranking; only their formatted text reaches the screen.
    /// </summary>
    int[] _Point = new int[9];

    //_Ranking画面表示したタイミングで実行する
    void Start() {

        //名前表示させる
        _RankingName[0].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey1");
        // GetString returns an empty string for a key that was never set, and GetRanking pads
        // missing ranks with empty names, so such rows show a blank name.
        _RankingName[1].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey2");
        _RankingName[2].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey3");
        _RankingName[3].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey4");
        _RankingName[4].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey5");
        _RankingName[5].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey6");
        _RankingName[6].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey7");
        _RankingName[7].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey8");
        _RankingName[8].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey9");
        ////スコア表示させる
        //順位１
        _Ranking[0] = PlayerPrefs.GetString("GetAllScereKey1");
        // Convert.ToInt32 needs a decimal integer string. GetRanking stores each score with
        // Convert.ToString of an int, so any key it has written parses back to the same number.
        _Point[0] = System.Convert.ToInt32(_Ranking[0]);
        // The "00000" format pads to at least five digits: 42 shows as "00042", 0 as "00000", and
        // 123456 keeps all six digits.
        _RankingScore[0].GetComponent<Text>().text = _Point[0].ToString("00000");
        //順位２
        _Ranking[1] = PlayerPrefs.GetString("GetAllScereKey2");
        _Point[1] = System.Convert.ToInt32(_Ranking[1]);
        _RankingScore[1].GetComponent<Text>().text = _Point[1].ToString("00000");
        //順位３
        _Ranking[2] = PlayerPrefs.GetString("GetAllScereKey3");
        _Point[2] = System.Convert.ToInt32(_Ranking[2]);
        _RankingScore[2].GetComponent<Text>().text = _Point[2].ToString("00000");
        //順位４
        _Ranking[3] = PlayerPrefs.GetString("GetAllScereKey4");
        _Point[3] = System.Convert.ToInt32(_Ranking[3]);
        _RankingScore[3].GetComponent<Text>().text = _Point[3].ToString("00000");
        //順位５
        _Ranking[4] = PlayerPrefs.GetString("GetAllScereKey5");
        _Point[4] = System.Convert.ToInt32(_Ranking[4]);
        _RankingScore[4].GetComponent<Text>().text = _Point[4].ToString("00000");
        //順位６
        _Ranking[5] = PlayerPrefs.GetString("GetAllScereKey6");
        _Point[5] = System.Convert.ToInt32(_Ranking[5]);
        _RankingScore[5].GetComponent<Text>().text = _Point[5].ToString("00000");
        //順位７
        _Ranking[6] = PlayerPrefs.GetString("GetAllScereKey7");
        _Point[6] = System.Convert.ToInt32(_Ranking[6]);
        _RankingScore[6].GetComponent<Text>().text = _Point[6].ToString("00000");
        //順位８
        _Ranking[7] = PlayerPrefs.GetString("GetAllScereKey8");
        _Point[7] = System.Convert.ToInt32(_Ranking[7]);
        _RankingScore[7].GetComponent<Text>().text = _Point[7].ToString("00000");
        //順位９
        _Ranking[8] = PlayerPrefs.GetString("GetAllScereKey9");
        _Point[8] = System.Convert.ToInt32(_Ranking[8]);
        // Rank 9 uses index 8, the last slot the nine-element arrays provide.
        _RankingScore[8].GetComponent<Text>().text = _Point[8].ToString("00000");

    }

    //ランキング更新
    public void onReRanking() {

        //名前表示させる
        _RankingName[0].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey1");
        // This repeats Start line for line, so a change to a key name or to the score format must
        // be made in both places or the two displays will differ.
        _RankingName[1].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey2");
        _RankingName[2].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey3");
        _RankingName[3].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey4");
        _RankingName[4].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey5");
        _RankingName[5].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey6");
        _RankingName[6].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey7");
        _RankingName[7].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey8");
        _RankingName[8].GetComponent<Text>().text = PlayerPrefs.GetString("GetAllPlayerKey9");
        ////スコア表示させる
        //順位１
        _Ranking[0] = PlayerPrefs.GetString("GetAllScereKey1");
        _Point[0] = System.Convert.ToInt32(_Ranking[0]);
        // A rank padded by GetRanking has score 0 and shows "00000".
        _RankingScore[0].GetComponent<Text>().text = _Point[0].ToString("00000");
        //順位２
        _Ranking[1] = PlayerPrefs.GetString("GetAllScereKey2");
        _Point[1] = System.Convert.ToInt32(_Ranking[1]);
        _RankingScore[1].GetComponent<Text>().text = _Point[1].ToString("00000");
        //順位３
        _Ranking[2] = PlayerPrefs.GetString("GetAllScereKey3");
        _Point[2] = System.Convert.ToInt32(_Ranking[2]);
        _RankingScore[2].GetComponent<Text>().text = _Point[2].ToString("00000");
        //順位４
        _Ranking[3] = PlayerPrefs.GetString("GetAllScereKey4");
        _Point[3] = System.Convert.ToInt32(_Ranking[3]);
        _RankingScore[3].GetComponent<Text>().text = _Point[3].ToString("00000");
        //順位５
        _Ranking[4] = PlayerPrefs.GetString("GetAllScereKey5");
        _Point[4] = System.Convert.ToInt32(_Ranking[4]);
        _RankingScore[4].GetComponent<Text>().text = _Point[4].ToString("00000");
        //順位６
        _Ranking[5] = PlayerPrefs.GetString("GetAllScereKey6");
        _Point[5] = System.Convert.ToInt32(_Ranking[5]);
        _RankingScore[5].GetComponent<Text>().text = _Point[5].ToString("00000");
        //順位７
        _Ranking[6] = PlayerPrefs.GetString("GetAllScereKey7");
        _Point[6] = System.Convert.ToInt32(_Ranking[6]);
        _RankingScore[6].GetComponent<Text>().text = _Point[6].ToString("00000");
        //順位８
        _Ranking[7] = PlayerPrefs.GetString("GetAllScereKey8");
        _Point[7] = System.Convert.ToInt32(_Ranking[7]);
        _RankingScore[7].GetComponent<Text>().text = _Point[7].ToString("00000");
        //順位９
        _Ranking[8] = PlayerPrefs.GetString("GetAllScereKey9");
        _Point[8] = System.Convert.ToInt32(_Ranking[8]);
        // UpdateRanking calls this only after writing all nine keys, so every label reflects the
        // same download.
        _RankingScore[8].GetComponent<Text>().text = _Point[8].ToString("00000");

    }







}
