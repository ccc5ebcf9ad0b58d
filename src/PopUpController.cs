/*
 * Opens and closes three purchase dialogs and three notice popups. Opening simply activates
 * objects. Closing plays the "Dialog_Close@Animation" clip on the popup's cached Animation
 * component, waits 0.3 seconds in a coroutine and then deactivates the popup. Start must have
 * cached those components before any close method runs. The completion and failure handlers close
 * all three purchase dialogs together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopUpController : MonoBehaviour {

    //アバターの購入画面を表示するための処理
    //それに伴い初期化処理などもここに記載する

    //ポップアップ：購入画面
    [SerializeField]
    [Header("【購入画面01】")]
    private GameObject _AvaPopUp01;
    [SerializeField]
    [Header("【購入ボタン01】")]
    private GameObject _AvaPopUp01Button;

    [SerializeField]
    [Header("【購入画面02】")]
    private GameObject _AvaPopUp02;
    [SerializeField]
    [Header("【購入ボタン02】")]
    private GameObject _AvaPopUp02Button;

    [SerializeField]
    [Header("【購入画面03】")]
    private GameObject _AvaPopUp03;
    [SerializeField]
    [Header("【購入ボタン03】")]
    private GameObject _AvaPopUp03Button;

    //ポップアップ：完了通知
    [SerializeField]
    [Header("【購入完了ポップアップ】")]
    private GameObject _CompletePopUp;

    //ポップアップ：失敗通知
    [SerializeField]
    [Header("【購入失敗ポップアップ】")]
    private GameObject _MissPopUp;

    //ポップアップ：変更通知
    [SerializeField]
    [Header("【衣装変更ポップアップ】")]
    private GameObject _ChangeDressPopUp;

    //ポップアップ：購入・キャンセル
    [SerializeField]
    [Header("【購入画面ポップアップ01】")]
    private GameObject _PopUp01;

    /// <summary>
    /// Serialized, but no method uses it.
    /// </summary>
    [SerializeField]
    [Header("【購入画面ポップアップ01】")]
    private GameObject _PopUp02;

     [SerializeField]
    [Header("【購入画面ポップアップ01】")]
    private GameObject _PopUp03;

    //アバター01
    [SerializeField]
    [Header("【AvaAnime01】")]
    private GameObject _AvaAnime01;

    //アバター02
    [SerializeField]
    [Header("【AvaAnime02】")]
    private GameObject _AvaAnime02;

    //アバター03
    [SerializeField]
    [Header("【AvaAnime03】")]
    private GameObject _AvaAnime03;

    //ポップアップ非表示アニメーション01
    private Animation _ClosePopUpAnime01;

    //ポップアップ非表示アニメーション02
    private Animation _ClosePopUpAnime02;

    //ポップアップ非表示アニメーション03
    private Animation _ClosePopUpAnime03;

    //完了通知非表示アニメーション
    private Animation _CloseCompletePopUpAnime;

    //ポップアップ非表示アニメーション
    private Animation _CloseMissPopUp;

    //ポップアップ非表示アニメーション
    private Animation _CloseDressUpAnime;

    //初期化処理
     void Start ()
    {

        // Each popup object must carry an Animation component holding a clip named
        // "Dialog_Close@Animation"; the close coroutines use these cached references and never
        // look them up again.
        _ClosePopUpAnime01 = _AvaPopUp01.GetComponent<Animation> ();
        _ClosePopUpAnime02 = _AvaPopUp02.GetComponent<Animation> ();
        _ClosePopUpAnime03 = _AvaPopUp03.GetComponent<Animation> ();

        // The completion, failure and dress-change popups close the same way, so they need the
        // same clip.
        _CloseCompletePopUpAnime = _CompletePopUp.GetComponent<Animation>();

        _CloseMissPopUp = _MissPopUp.GetComponent<Animation>();

        _CloseDressUpAnime = _ChangeDressPopUp.GetComponent<Animation>();


    }

    //購入画面を表示させるメソッド
    public void onBuyButton01(){

        // Opening plays no animation here; the dialog, its button and _AvaAnime01 are simply
        // switched on.
        _AvaPopUp01.SetActive(true);
        _AvaPopUp01Button.SetActive(true);

        _AvaAnime01.SetActive(true);

    }

    public void onBuyButton02(){
        _AvaPopUp02.SetActive(true);
        _AvaPopUp02Button.SetActive(true);

        _AvaAnime02.SetActive(true);

    }

    public void onBuyButton03(){
        _AvaPopUp03.SetActive(true);
        _AvaPopUp03Button.SetActive(true);

        _AvaAnime03.SetActive(true);
    }

    //キャンセルを押すと購入ポップアップを非表示にする処理
    public void onCancelButton01(){

            // The button is hidden at once, ahead of the 0.3-second close, so it cannot be pressed
            // again while the dialog animates out.
            _AvaPopUp01Button.SetActive(false);

            StartCoroutine (ClosePopUpAnime01 ());


    }

    
    public void onCancelButton02(){

            _AvaPopUp02Button.SetActive(false);

            StartCoroutine (ClosePopUpAnime02 ());

    }

     public void onCancelButton03(){

            _AvaPopUp03Button.SetActive(false);

            StartCoroutine (ClosePopUpAnime03 ());

    }


    //ポップアップを非表示にするアニメーションを再生させて購入用ポップアップを非表示にする
    IEnumerator ClosePopUpAnime01(){

        //非表示アニメーションを再生する
        _ClosePopUpAnime01.Play ("Dialog_Close@Animation");

        //アニメーターが再生しきるまで待ってから親オブジェクトを非表示にする
        yield return new WaitForSeconds (0.3f);

        //親オブジェクトを非表示にする
        _AvaPopUp01.SetActive (false);
    }
    /// <summary>
    /// This does the same steps as ClosePopUpAnime01 for dialog 02. The coroutine runs on this
    /// component, not on the dialog, so deactivating the dialog does not stop it.
    /// </summary>
    IEnumerator ClosePopUpAnime02(){

        _ClosePopUpAnime02.Play ("Dialog_Close@Animation");

        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the dialog is never hidden;
        // a clip longer than 0.3 seconds is cut off when the object is deactivated.
        yield return new WaitForSeconds (0.3f);

        _AvaPopUp02.SetActive (false);
    }
    IEnumerator ClosePopUpAnime03(){

        _ClosePopUpAnime03.Play ("Dialog_Close@Animation");

        yield return new WaitForSeconds (0.3f);

        _AvaPopUp03.SetActive (false);
    }



    //OKを押すと完了ポップアップと購入画面を非表示にする
    public void onCompletePopUp(){

        // All three dialogs are closed since this handler takes no index; for a dialog that is
        // already hidden, the final SetActive(false) leaves it hidden.
        StartCoroutine(CloseCompletePopUpAnime());

        _AvaPopUp01Button.SetActive(false);
        _AvaPopUp02Button.SetActive(false);
        _AvaPopUp03Button.SetActive(false);

        StartCoroutine (ClosePopUpAnime01 ());
        StartCoroutine (ClosePopUpAnime02 ());
        StartCoroutine (ClosePopUpAnime03 ());
    }

    //OKを押すと失敗ポップアップと購入画面を非表示にする
    public void onMissPopUp(){

        // This is the same sequence as onCompletePopUp, except that it closes the failure popup
        // instead of the completion popup.
        StartCoroutine(CloseMissPopUpAnime());

        _AvaPopUp01Button.SetActive(false);
        _AvaPopUp02Button.SetActive(false);
        _AvaPopUp03Button.SetActive(false);

        StartCoroutine (ClosePopUpAnime01 ());
        StartCoroutine (ClosePopUpAnime02 ());
        StartCoroutine (ClosePopUpAnime03 ());
    }

    //着替えポップアップを表示
    public void onChangeDressPopUp(){

        // Shown without an opening animation; onChangeDressPopUpOkButton closes it through
        // CloseDressPopUpAnime.
        _ChangeDressPopUp.SetActive(true);

    }

    public void onChangeDressPopUpOkButton(){

        StartCoroutine(CloseDressPopUpAnime());

    }




    //ポップアップを非表示にするアニメーションを再生させて完了ポップアップを非表示にする
    IEnumerator CloseCompletePopUpAnime(){


        //非表示アニメーションを再生する
        _CloseCompletePopUpAnime.Play ("Dialog_Close@Animation");

        //アニメーターが再生しきるまで待ってから親オブジェクトを非表示にする
        yield return new WaitForSeconds (0.3f);

        //親オブジェクトを非表示にする
        _CompletePopUp.SetActive (false);
    }


    //ポップアップを非表示にするアニメーションを再生させて失敗ポップアップを非表示にする
    IEnumerator CloseMissPopUpAnime(){

        //非表示アニメーションを再生する
        _CloseMissPopUp.Play ("Dialog_Close@Animation");

        //アニメーターが再生しきるまで待ってから親オブジェクトを非表示にする
        yield return new WaitForSeconds (0.3f);

        //親オブジェクトを非表示にする
        _MissPopUp.SetActive (false);
    }


    //ポップアップを非表示にするアニメーションを再生させて着替え用ポップアップを非表示にする
    IEnumerator CloseDressPopUpAnime(){

        //非表示アニメーションを再生する
        _CloseDressUpAnime.Play ("Dialog_Close@Animation");

        //アニメーターが再生しきるまで待ってから親オブジェクトを非表示にする
        yield return new WaitForSeconds (0.3f);

        //親オブジェクトを非表示にする
        _ChangeDressPopUp.SetActive (false);
    }



}
