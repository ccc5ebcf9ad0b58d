/*
 * Keeps one BGM object alive across scene loads and restarts Bgm_Title when the previous scene set
 * TitleShopBgmKey to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgmTitle : MonoBehaviour {

    public static BgmTitle instance;

    //タイトルBGM格納用の変数
    GameObject obj;

    //Criのオーディオソースを格納する変数
    private CriAtomSource _Audio;

    //Criのオーディオソースを格納する変数
    private CriAtomSource _objAudio;

    /// <summary>
    /// The key check also runs on a duplicate that has just been marked for destruction, because
    /// Destroy does not stop the rest of Awake. So whichever copy wakes first consumes the key,
    /// resets it to 0 and plays the object that GameObject.Find returns by name.
    /// </summary>
    private void Awake()
    {
       //　前回のシーンから参照
        int _PlaySoundKey = PlayerPrefs.GetInt("TitleShopBgmKey");

        //　あるなら
        if (instance != null)
        {
            //　消す
            Destroy(this.gameObject);
        }

        //　ないなら
        else if (instance == null)
        {
            //　instanceに代入して
            instance = this;

            //　シーンを跨いで保持
            DontDestroyOnLoad(this.gameObject);
        }

        //　シーンが切り替わるとき
      if (_PlaySoundKey == 1)
        {
            //　シーンをまたがずbgmを鳴らすためのキーをリセット
            PlayerPrefs.SetInt("TitleShopBgmKey", 0);

            //bgm_titleの中身を取得
            obj = GameObject.Find("Bgm_Title");

            //オーディオソースの取得
            _objAudio = obj.GetComponent<CriAtomSource>();

            //再生
            _objAudio.Play();
        }
    }

    // ゲームシーン盛んれールに遷移したとき
    public void TitleBgmStop()
    {
        Destroy(instance.gameObject);
    }
}
