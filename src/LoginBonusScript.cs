/*
 * Grants one item ticket per calendar day on entering the scene and manages the bonus panel and
 * the one-time tutorial. Start encodes today as year*10000 + month*100 + day, compares it with
 * LastLoginKey, and starts the grant only when they differ. onLoginBonusClose hides the panel and
 * shows the tutorial the first time it is closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoginBonusScript : MonoBehaviour
{
    public GameObject _LoginBonus;
    public GameObject _Tutorial;

    private Animator _LoginAnime;
    private DateTime _Now;          //取得した日付を入れる
    private int _TodayInt;          //ログインした日付
    private int _LastLoginDay;      //前回ログインした日付

    private void Start()
    {
        _LoginAnime = _LoginBonus.GetComponent<Animator>();

        //前回ログイン時の日付を取得
        _LastLoginDay = PlayerPrefs.GetInt("LastLoginKey");

        //ログインした日付を取得
        _Now = System.DateTime.Now;
        // E.g. month 12, day 5 adds 1205, so each date gives a distinct integer that also sorts by
        // date.
        _TodayInt = (_Now.Year * 10000) + (_Now.Month * 100) + _Now.Day;

        Debug.Log("ログインしました：" + _TodayInt);

        //前回ログイン日付とログイン日付が同じ場合「何もしない」
        //前回ログイン日付とログイン日付が異なる場合はボーナス
        if (_LastLoginDay == _TodayInt)
        {
            Debug.Log("ログインボーナスは無しです");
        }
        else{
            // The date is saved with the ticket, after the delayed grant.
            StartCoroutine(LoginBonus());
        }
    }
    //ログインボーナスメソッド-----------------------------------------------------
    private IEnumerator LoginBonus()
    {
        // Half a second after Start, the sound plays and the panel appears before the ticket count
        // changes.
        yield return new WaitForSeconds(0.5f);
        // Finds the CriAtomSource on this object by its type name.
        CriAtomSource audio = (CriAtomSource)GetComponent("CriAtomSource");
        audio.Play();
        _LoginBonus.SetActive(true);
        //所持チケット数を取得----------------------------------------------------------
        int _ItemTicket = PlayerPrefs.GetInt("ItemTicketKey");
        //所持チケット数にプラス１
        _ItemTicket++;
        //所持チケット数を保存---------------------------------------------------
        PlayerPrefs.SetInt("ItemTicketKey",_ItemTicket);
        //日付を更新
        PlayerPrefs.SetInt("LastLoginKey",_TodayInt);
        Debug.Log("所持チケット数：" + _ItemTicket + "枚");
    }
    //ログインボーナス閉じるメソッド-------------------------------------------------
    public void onLoginBonusClose()
    {
        StartCoroutine(CloseLoginBonus());
    }
    private IEnumerator CloseLoginBonus()
    {
        //チュートリアル表示済みかを取得----------------------------------------------------------
        int _NewGame = PlayerPrefs.GetInt("TutorialKey");
        // The first close shows the tutorial and sets TutorialKey, so every later close hides it.
        if (_NewGame != 1)
        {
            _Tutorial.SetActive(true);
            //チュートリアル表示済みを保存---------------------------------------------------
            PlayerPrefs.SetInt("TutorialKey", 1);
        }
        else
        {
            _Tutorial.SetActive(false);
        }
        // The out animation gets 0.3 s before the panel is deactivated.
        _LoginAnime.SetBool("OutAnime", true);
        yield return new WaitForSeconds(0.3f);
        _LoginBonus.SetActive(false);
    }
}
