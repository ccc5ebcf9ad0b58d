/*
 * Handles the ticket option. onOnTicket and onOffTicket set the LimitTime flag to 1 or 0.
 * onTicketStart and onTicketRetry spend one ticket from ItemTicketKey and, after a 1 s wait, load
 * GameScene or PowerScene respectively.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TicketScript : MonoBehaviour {

    int _TotalTicket;

    //　▼　ソーシャル連動ボタンを有効にする
    public void onOnTicket()
    {
        //時間制限に攻撃処理をチケット使用に変更
        PlayerPrefs.SetInt("LimitTime", 1);
    }

    //　▼　ソーシャル連動ボタンを無効にする
    public void onOffTicket()
    {
        //終了までに攻撃処理をノーマルに変更
        PlayerPrefs.SetInt("LimitTime", 0);
    }


    /// <summary>
    /// With 3 tickets, the stored count becomes 2 and the scene loads. With 0 or a negative count,
    /// nothing is saved and only a log line is written, so the player stays on this screen.
    /// </summary>
    public void onTicketStart()
    {
        //チケット保有数を参照してチケット減少返却
        _TotalTicket = PlayerPrefs.GetInt("ItemTicketKey");

        // 0以上なら
        if (0 < _TotalTicket)
        {
            //一個手元からなくす
            _TotalTicket = _TotalTicket - 1;

            //　保存
            PlayerPrefs.SetInt("ItemTicketKey", _TotalTicket);

            //　ゲーム開始
            StartCoroutine(TransitionGameScene());

        }

        //0以下なら
        else
        {
            //　ログ
            Debug.Log("チケットがありません");
        }
        
    }


    /// <summary>
    /// Same check and decrement as onTicketStart, but leads to PowerScene.
    /// </summary>
    public void onTicketRetry()
    {
        //チケット保有数を参照してチケット減少返却
        _TotalTicket = PlayerPrefs.GetInt("ItemTicketKey");

        // 0以上なら
        if (0 < _TotalTicket)
        {
            //一個手元からなくす
            _TotalTicket = _TotalTicket - 1;

            //　保存
            PlayerPrefs.SetInt("ItemTicketKey", _TotalTicket);

            //　ゲーム開始
            StartCoroutine(TransitionPowerScene());

        }

        //0以下なら
        else
        {
            //　ログ
            Debug.Log("チケットがありません");
        }

    }

    //　ゲームシーンに遷移
    IEnumerator TransitionGameScene()
    {
        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene("GameScene");
    }

    //　ゲームシーンに遷移
    IEnumerator TransitionPowerScene()
    {
        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene("PowerScene");
    }



}
