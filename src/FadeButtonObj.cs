/*
 * Hides four result buttons, then shows them after 2 s and fades their alpha up. Start makes each
 * Image transparent and deactivates it. The coroutine reactivates all four, and after each wait of
 * at least 0.01 s it adds 0.05 to _Alfa and writes it into each white color.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeButtonObj : MonoBehaviour {

    public GameObject _RetryButton;

    public GameObject _TitleButton;

    public GameObject _TicketButton;

    public GameObject _Sns;

    /// <summary>
    /// Starts at 0 and only grows. All four images share it, so they fade in step.
    /// </summary>
    private float _Alfa;

    void Start () {

        //　色をリセットしておく
        _RetryButton.GetComponent<Image>().color = new Color(255, 255, 255, 0.0f);
        _TitleButton.GetComponent<Image>().color = new Color(255, 255, 255, 0.0f);
        _TicketButton.GetComponent<Image>().color = new Color(255, 255, 255, 0.0f);
        _Sns.GetComponent<Image>().color = new Color(255, 255, 255, 0.0f);

        //　ボタンを非表示にする
        _RetryButton.gameObject.SetActive(false);
        _TitleButton.gameObject.SetActive(false);
        _TicketButton.gameObject.SetActive(false);
        _Sns.gameObject.SetActive(false);

        //フェードイン処理を呼ぶ
        StartCoroutine(FadeInButtonCoroutine());

    }
	

    //◆ フェードイン処理 ▼◆
    private IEnumerator FadeInButtonCoroutine()
    {
        // 2秒待つ
        yield return new WaitForSeconds(2f);

        //　非表示にしたボタンを表示する
        _RetryButton.gameObject.SetActive(true);
        _TitleButton.gameObject.SetActive(true);
        _TicketButton.gameObject.SetActive(true);
        _Sns.gameObject.SetActive(true);

        // At 0.05 per step, alpha reaches 1 after 20 steps, while the loop ends only once _Alfa
        // passes 255, after about 5100 steps.
        while (_Alfa <= 255f)
        {
            //少し待つ
            yield return new WaitForSeconds(0.01f);

            _Alfa += 0.05f;

            //　色を変化させる
            _RetryButton.GetComponent<Image>().color = new Color(255, 255, 255, _Alfa);
            _TitleButton.GetComponent<Image>().color = new Color(255, 255, 255, _Alfa);
            _TicketButton.GetComponent<Image>().color = new Color(255, 255, 255, _Alfa);
            _Sns.GetComponent<Image>().color = new Color(255, 255, 255, _Alfa);

        }

    }

 }   
