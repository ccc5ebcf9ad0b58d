/*
 * Plays UI sound effects through one CriAtomSource on this object. Start assigns the cue sheet,
 * and each on...Se method sets cueName to its Inspector string before calling Play, so the source
 * always plays whichever cue was set last.
 */
using UnityEngine;

/// <summary>
/// CRIを管理
/// </summary>
public class CriSoundManager : MonoBehaviour {

    [Header("【キューシート名】")]
    public string _CueSheet;

    /// <summary>
    /// Each of the four cue name fields is used by exactly one play method.
    /// </summary>
    [Header("【キュー名】")]
    public string _SeUICommon;
    public string _SeUICancel;
    public string _SeUIPause;
    public string _SeUITutorial;

    //Criのオーディオソースを格納する変数
    private CriAtomSource _Audio;


    void Start () {

        //オーディオソースの取得
        _Audio = gameObject.GetComponent<CriAtomSource>();

        //キューシート名を指定する
        _Audio.cueSheet = _CueSheet;
    }
	
    
    //　共通SE
    public void onCommonSe()
    {
        //　指定したキュー名を再生する
        _Audio.cueName = _SeUICommon;

        //　再生
        _Audio.Play();
    }

    //　キャンセルSE
    public void onCancelSe()
    {
        //　指定したキュー名を再生する
        _Audio.cueName = _SeUICancel;

        //　再生
        _Audio.Play();
    }

    //　ポーズSE
    public void onPauseSe()
    {
        //　指定したキュー名を再生する
        _Audio.cueName = _SeUIPause;

        //　再生
        _Audio.Play();
    }

    //　チュートリアルSE
    public void onTutorialSe()
    {
        //　指定したキュー名を再生する
        _Audio.cueName = _SeUITutorial;

        //　再生
        _Audio.Play();
    }

}
