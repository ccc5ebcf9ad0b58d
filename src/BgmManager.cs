/*
 * Drives the looping BGM's AISAC control "Any" from _adx, which is pushed to the sound source on
 * every frame. The public methods either change _adx at once or tween it over 0.4 s.
 */
using UnityEngine;
using DG.Tweening;

public class BgmManager : MonoBehaviour
{
    CriAtomSource audio;
    private float _adx;

    void Start()
    {
        _adx = 0.3f;
        audio = GetComponent<CriAtomSource>();
        //※詳しくはこちらをどうぞ
        //https://www.criware.jp/ja/blog/story/23-blog.html

        audio.SetAisac("Any", 0.4f);
        // The 0.4 set just above holds only until the first Update, which pushes _adx's 0.3.
        audio.Play();
    }

    public void BgmStage()
    {
        DOTween.To(() => _adx, (num) => _adx = num, 0.4f, 0.4f);
    }

    public void BgmFever()
    {
        DOTween.To(() => _adx, (num) => _adx = num, 0.5f, 0.4f);
    }

    public void BgmBomb()
    {
        // BgmBomb and Damge drop the level at once, with no tween.
        _adx = 0.1f;

    }

    //----------------------------------------



    void Update()
    {
        //再生に合わせて、処理する場合、Updateに書くと良い
        audio.SetAisac("Any", _adx);


    }

    //連続爆弾ヒット時
    public void Damge()
    {
        _adx = 0.1f;
    }
    //フィーバーモード開始時
    public void Fever()
    {
        DOTween.To(() => _adx, (num) => _adx = num, 0.5f, 0.4f);
    }
}
