/*
 * Opens the ticket pop-up with the saved ticket count and handles the daily ad-reward limit.
 * onTicketButton shows _StartClose only when no tickets are held and shows _OffButton once five
 * rewards are counted. It clears that count when it was reached on an earlier day, then records
 * today in AdLastLoginKey. onTicketClose animates the pop-up and then hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TicketPopUp : MonoBehaviour
{
    public GameObject _TicketPopUp;
    public GameObject _TextObj;
    public GameObject _StartClose;
    public GameObject _OffButton;

    private int _TotalTicket;
    private Text _TicketText;
    private Animation _ClosePopUpAnim;
    private DateTime _Now;                //取得した日付を入れる
    private int _TodayInt;                //ログインした日付
    private int _LastLoginDay;            //前回ログインした日付

    private void Start()
    {
        _TicketText = _TextObj.GetComponent<Text>();
        _ClosePopUpAnim = _TicketPopUp.GetComponent<Animation>();
    }

    public void onTicketButton()
    {
        _TotalTicket = PlayerPrefs.GetInt("ItemTicketKey");
        // Two-digit format: 7 shows "07", and 123 shows "123".
        _TicketText.text = _TotalTicket.ToString("00");
        _TicketPopUp.SetActive(true);
        if(_TotalTicket >= 1)
        {
            _StartClose.SetActive(false);
        }
        else
        {
            _StartClose.SetActive(true);
        }
        //前回ログイン時の日付を取得
        _LastLoginDay = PlayerPrefs.GetInt("AdLastLoginKey");

        //ログインした日付を取得
        _Now = System.DateTime.Now;
        _TodayInt = (_Now.Year * 10000) + (_Now.Month * 100) + _Now.Day;

        int _AdNumber = PlayerPrefs.GetInt("AdReWardNumberKey");
        // Five rewards show the off button. AdLastLoginKey holds the day of the last opening, so five
        // counted on an earlier day are cleared.
        if(_AdNumber >= 5)
        {
            _OffButton.SetActive(true);
        }

        // E.g. a count of 5 recorded on a previous day: the button is shown, then hidden again and
        // the count reset to 0. With fewer than five, the button's state is left as it was.
        if (_LastLoginDay < _TodayInt && _AdNumber >= 5)
        {
            PlayerPrefs.SetInt("AdReWardNumberKey", 0);
            _OffButton.SetActive(false);
        }

        //ログインした日付を保存
        PlayerPrefs.SetInt("AdLastLoginKey", _TodayInt);
        // Logs the count as it was read, before any reset.
        Debug.Log(_AdNumber);
    }

    public void onTicketClose()
    {
        StartCoroutine(TicketClose());
    }

    private IEnumerator TicketClose()
    {
        _ClosePopUpAnim.Play("Dialog_Close@Animation");
        // The close animation gets 0.3 s before the pop-up is deactivated.
        yield return new WaitForSeconds(0.3f);
        _TicketPopUp.SetActive(false);
    }
}
