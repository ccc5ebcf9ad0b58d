/*
 * Plays the game-start cue and keeps it alive through the scene change. Start marks the object
 * DontDestroyOnLoad and sets up the CRI source. onStartSe plays the cue and destroys the object 3
 * s later, and it relies on Start having set _Audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISeGameStart : MonoBehaviour {

    //Criのオーディオソースを格納する変数
    private CriAtomSource _Audio;

    [Header("【キューシート名】")]
    public string _CueSheet = "CueSheet_UI";

    [Header("【キュー名】")]
    public string _SeUIGameStart = "Se_UI_03";

    void Start () {

        
        // シーンを跨いで保持
        DontDestroyOnLoad(gameObject);

        //オーディオソースの取得
        _Audio = gameObject.GetComponent<CriAtomSource>();

        //キューシート名を指定する
        _Audio.cueSheet = _CueSheet;
        
    }

    //　時間差ゲーム開始SE
    public void onStartSe()
    {
        //　指定したキュー名を再生する
        _Audio.cueName = _SeUIGameStart;

        //　再生
        _Audio.Play();

        //3秒後に破壊する処理を呼ぶ
        StartCoroutine(DestroyObj());
    }

    // ▼ 時間経過でSEオブジェクト消去
    IEnumerator DestroyObj()
    {

        yield return new WaitForSeconds(3);

        Destroy(this.gameObject);
    }
}
