/*
 * Sets TitleShopBgmKey to 1 so BgmTitle.Awake restarts Bgm_Title in the next scene, then stops
 * this object's CriAtomSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgmShop : MonoBehaviour {

    //Criのオーディオソースを格納する変数
    private CriAtomSource _Audio;

    // ▼　BGM停止の処理
    public void ShopBgmStop()
    {
        //　シーンをまたがずbgmを鳴らすためのキーを上げる
        PlayerPrefs.SetInt("TitleShopBgmKey", 1);

        //オーディオソースの取得
        _Audio = gameObject.GetComponent<CriAtomSource>();

        //停止
        _Audio.Stop();
    }
}
