/*
 * Sets the same PurchaseKey1 to PurchaseKey3 flags as the purchase success handlers, without
 * popups or button changes. Calling a method twice leaves the flag at 1.
 */
using UnityEngine;

public class RestoreButton : MonoBehaviour {

    //　▼　アイテム１を購入した時の処理
    public void PurchaseComplete01()
    {
        //キーを１にする
        PlayerPrefs.SetInt("PurchaseKey1", 1);
    }

    //　▼　アイテム２を購入した時の処理
    public void PurchaseComplete02()
    {
        //キーを１にする
        PlayerPrefs.SetInt("PurchaseKey2", 1);
    }

    //　▼　アイテム３を購入した時の処理
    public void PurchaseComplete03()
    {
        //キーを１にする
        PlayerPrefs.SetInt("PurchaseKey3", 1);
    }
}
