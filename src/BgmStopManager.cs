/*
 * Start caches the CRI source of the scene object named Bgm_Title and the source on _StopAudio, so
 * the public methods need Start to have run. TitleBgmStop stops the first source. PlayTitleBgm
 * stops the second and sets TitleShopBgmKey to 1, which BgmTitle.Awake reads in the next scene.
 * StopTitleBgm sets the key back to 0.
 */
using UnityEngine;

public class BgmStopManager : MonoBehaviour {

    //タイトルBGM格納用の変数
    GameObject obj;

    //Criのオーディオソースを格納する変数
    private CriAtomSource _Audio;

    public GameObject _StopAudio;

    //Criのオーディオソースを格納する変数
    private CriAtomSource _StopBgm;

    void Start () {

        //bgm_titleの中身を取得
        obj = GameObject.Find("Bgm_Title");

        //オーディオソースの取得
        _Audio = obj.GetComponent<CriAtomSource>();

        //オーディオソースの取得
        _StopBgm = _StopAudio.GetComponent<CriAtomSource>();
    }

    // タイトルで再生していたbgmを停止
    public void TitleBgmStop()
    {
        //停止
        _Audio.Stop();

    }

    //ショップのbgmを停止する
    public void PlayTitleBgm()
    {
        //　シーンをまたがずbgmを鳴らすためのキーを上げる
        PlayerPrefs.SetInt("TitleShopBgmKey", 1);

        //停止
        _StopBgm.Stop();
    }

    // ゲームシーン盛んれールに遷移したとき
    public void StopTitleBgm()
    {
        //　シーンをまたがずbgmを鳴らすためのキーを上げる
        PlayerPrefs.SetInt("TitleShopBgmKey", 0);
    }
}
