/*
 * Pages the tutorial by tweening a Scrollbar between four stops, at about 0, 0.334, 0.667 and 1,
 * with each move taking 0.5 s. Helper methods show the blockers at either end, and two close
 * methods play the tutorial or credits pop-up down and deactivate it after 0.15 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialPopUp : MonoBehaviour
{
    public GameObject _SlideMeter;
    public GameObject _LeftUINone;
    public GameObject _RightUINone;
    public GameObject _TutorialPopUp;
    public GameObject _CreditPopUp;

    private Scrollbar _Scrollbar;
    private Animation _ClosePopUpAnim;
    private Animation _CreditPopUpAnim;

    // Start is called before the first frame update
    void Start()
    {
        _Scrollbar = _SlideMeter.GetComponent<Scrollbar>();
        _ClosePopUpAnim = _TutorialPopUp.GetComponent<Animation>();
        _CreditPopUpAnim = _CreditPopUp.GetComponent<Animation>();
    }

    public void onStartTutorial()
    {
        // Jumps to the first page without a tween.
        _Scrollbar.value = 0;
    }


    //メーターの値に応じて次のページへ移動
    public void onRightUIPush()
    {
        // E.g. from 0 this goes to about 0.334; from 0.334, which is above 0.333, to 0.667; and
        // from 0.667 to 1. At 1 it tweens to 1 again. Each push reads the current value, so a push
        // during a running tween picks its target from the value reached so far.
        if (_Scrollbar.value <= 0.333f)
        {
            DOTween.To(() => _Scrollbar.value, (num) => _Scrollbar.value = num, 0.3341429f, 0.5f);
        }
        else if (_Scrollbar.value <= 0.666f)
        {
            DOTween.To(() => _Scrollbar.value, (num) => _Scrollbar.value = num, 0.6670713f, 0.5f);
        }
        else if (_Scrollbar.value <= 1f)
        {
            DOTween.To(() => _Scrollbar.value, (num) => _Scrollbar.value = num, 1f, 0.5f);
        }
    }

    /// <summary>
    /// Like onRightUIPush, this picks its target from the current value, including a value reached
    /// mid-tween.
    /// </summary>
    public void onLeftUIPush()
    {
        // Examples: from 1 this goes to 0.667, from 0.667 to about 0.334, and from values up to
        // 0.335 to 0.
        if (_Scrollbar.value <= 0.335f)
        {
            DOTween.To(() => _Scrollbar.value, (num) => _Scrollbar.value = num, 0f, 0.5f);
        }
        else if (_Scrollbar.value <= 0.668f)
        {
            DOTween.To(() => _Scrollbar.value, (num) => _Scrollbar.value = num, 0.3336072f, 0.5f);
        }
        else if (_Scrollbar.value <= 1f)
        {
            DOTween.To(() => _Scrollbar.value, (num) => _Scrollbar.value = num, 0.6670713f, 0.5f);
        }
    }

    //チュートリアルの矢印を消したい場合
    public void LeftUIClose()
    {
        // Only an exact 0 counts as the first page.
        if (_Scrollbar.value == 0)
        {
            _LeftUINone.SetActive(true);
        }
        else 
        {
            _LeftUINone.SetActive(false);
        }
    }
    public void RightUIClose()
    {
        // Any value from 0.95 up counts as the last page.
        if (_Scrollbar.value >= 0.95f)
        {
            _RightUINone.SetActive(true);
        }
        else
        {
            _RightUINone.SetActive(false);
        }
    }
    public void onClosePopUpPush()
    {
        StartCoroutine(ClosePopUpCoroutine());
    }
    IEnumerator ClosePopUpCoroutine()
    {
        // Both pop-ups play the same Dialog_Down clip, each on its own Animation.
        _ClosePopUpAnim.Play("Dialog_Down@Animation");
        yield return new WaitForSeconds(0.15f);
        _TutorialPopUp.SetActive(false);
    }


    public void onCreditClosePopUpPush()
    {
        StartCoroutine(CreditClosePopUpCoroutine());
    }
    IEnumerator CreditClosePopUpCoroutine()
    {
        _CreditPopUpAnim.Play("Dialog_Down@Animation");
        yield return new WaitForSeconds(0.15f);
        _CreditPopUp.SetActive(false);
    }
}
