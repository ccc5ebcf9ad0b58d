/*
 * Gives menu buttons a press effect. Each public method takes one fixed slot of _UIButton, gets
 * its RectTransform and runs a DOTween sequence: the scale shakes for 0.5 s, then snaps back to 1
 * in 0.01 s. The eight methods differ only in the index, 0 to 7, and are meant to be wired to
 * button events. Each call builds a fresh sequence, and nothing here stops an earlier sequence
 * that is still running on the same button.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// The shake uses strength 0.2, vibrato 10 and randomness 90 with fade-out on, so the wobble dies
/// down over the 0.5 s. The appended DOScale then sets x and y scale to 1 over 0.01 s, so the
/// button ends at its normal size whatever the last shake frame left.
/// </summary>
public class ButtonAnimeManager : MonoBehaviour {

    /// <summary>
    /// The methods fix the slot order: 0 game start, 1 shop, 2 ranking, 3 ticket shop, 4 score, 5
    /// help, 6 credits, 7 use ticket. The array starts empty, so the Inspector must fill at least
    /// eight entries, and each entry needs a RectTransform. For example, ButtonAnime07 with only
    /// seven entries throws IndexOutOfRangeException.
    /// </summary>
    [Header("【UIボタンを格納する配列】")]
    public GameObject[] _UIButton = new GameObject[0];

 


    // ゲームスタート
    public void ButtonAnime00()
    {

        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[0].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));

    }

    //　ショップボタン
    public void ButtonAnime01()
    {
        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[1].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));

    }

    //　ランキングボタン
    public void ButtonAnime02()
    {
        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[2].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));

    }

    //　チケットショップ
    public void ButtonAnime03()
    {
        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[3].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));

    }

    //　スコアボタン
    public void ButtonAnime04()
    {
        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[4].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));
    }


    //　ヘルプボタン
    public void ButtonAnime05()
    {
        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[5].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));
    }

    //　クレジットボタン
    public void ButtonAnime06()
    {
        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[6].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));
    }


    //　チケットをつかう
    public void ButtonAnime07()
    {
        // RectTransform（UIの座標）を取得して変数に格納。
        RectTransform _ChangeImg = _UIButton[7].GetComponent<RectTransform>();

        // Tweenを制御する変数
        DG.Tweening.Sequence _MySequence = DOTween.Sequence();

        // シーケンスで強弱のアニメーションを追加
        _MySequence.Append(_ChangeImg.DOShakeScale(0.5f, 0.2f, 10, 90f, true))
                   .Append(_ChangeImg.DOScale(new Vector3(1, 1), 0.01f));
    }

}
