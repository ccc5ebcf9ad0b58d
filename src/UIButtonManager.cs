/*
 * Collects menu button handlers. Each transition handler starts a coroutine that waits 0.8 s and
 * then loads a named scene. onStartButton and onShopButton also set TitleShopBgmKey to 1, so
 * BgmTitle.Awake in the next scene plays Bgm_Title. Help and credits only activate their popups,
 * and the quit handler calls Application.Quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class UIButtonManager : MonoBehaviour {

    public GameObject _HelpPopUp;

    public GameObject _CreditPopUp;


    // ▼ ゲームを終了する処理
    public void onGameFixButton()
    {
       // Application.Quit has no effect when running in the Editor.
       Application.Quit();
    }


    // ▼ タイトルに遷移する処理
    public void onTitleButton()
    {
        StartCoroutine(TransitionTitleScene());
    }

    // ▼ ポーズのタイトルボタンを押したときに遷移する処理
    public void onPauseTitleButton()
    {
        //　時を動かす
        Time.timeScale = 1f;

        // Time.timeScale is reset first because WaitForSeconds counts scaled time; if pausing left
        // it at 0, the 0.8 s wait would never end.
        StartCoroutine(TransitionTitleScene());
    }

    // ▼ ゲーム画面（パワー石画面）に遷移する処理
    public void onPowerButton()
    {
        StartCoroutine(TransitionPowerScene());
    }


    // ▼ ゲーム画面に遷移する処理
    public void onStartButton()
    {
        //　次のシーンでbgmテンプレートコードを走らせるためのキーを上げる
        PlayerPrefs.SetInt("TitleShopBgmKey", 1);

        StartCoroutine(TransitionGameScene());
    }


    // ▼ スコア画面に遷移する処理
    public void onScoreButton()
    {
        StartCoroutine(TransitionScoreScene());
    }



    // ▼ ショップ画面に遷移する処理
    public void onShopButton()
    {
        //　次のシーンでbgmテンプレートコードを走らせるためのキーを上げる
        PlayerPrefs.SetInt("TitleShopBgmKey", 1);

        // The shop handler loads OptionScene.
        StartCoroutine(TransitionOptionScene());
    }


    // ▼ ランキング画面に遷移する
    public void onRankingButton()
    {
        StartCoroutine(TransitionRankingScene());
    }

    // ▼ ヘルプボタンを押したときの処理
    public void onHelpButton()
    {
        _HelpPopUp.SetActive(true);
    }

    // ▼ クレジットボタンを押したときの処理
    public void onCreditButton()
    {
        _CreditPopUp.SetActive(true);
    }


    // ▼ チケットを使った時
    public void onTicketStart()
    {
        // Unlike TicketScript.onTicketStart, this reads and spends no ticket; it only loads
        // GameScene.
        StartCoroutine(TransitionGameScene());
    }


    // ▼ タイトル画面に遷移
    IEnumerator TransitionTitleScene()
    {
        // All six transition coroutines use the same 0.8 s delay before loading.
        yield return new WaitForSeconds(0.8f);

        SceneManager.LoadScene("TitleScene");
    }



    // ▼ ゲーム画面に遷移
    IEnumerator TransitionGameScene()
    {
        yield return new WaitForSeconds(0.8f);

        SceneManager.LoadScene("GameScene");
    }


    // ▼ スコア画面に遷移
    IEnumerator TransitionScoreScene()
    {
        yield return new WaitForSeconds(0.8f);

        SceneManager.LoadScene("ScoreScene");
    }


    // ▼ ショップ画面に遷移
    IEnumerator TransitionOptionScene()
    {
        yield return new WaitForSeconds(0.8f);

        SceneManager.LoadScene("OptionScene");
    }


    // ▼ランキング画面に遷移
    IEnumerator TransitionRankingScene()
    {
        yield return new WaitForSeconds(0.8f);

        SceneManager.LoadScene("RankingScene");
    }


    // ▼ パワー画面に遷移
    IEnumerator TransitionPowerScene()
    {
        yield return new WaitForSeconds(0.8f);

        SceneManager.LoadScene("PowerScene");
    }
}
