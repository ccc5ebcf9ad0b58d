/*
 * Records the outcome of buying one of three items. Each success method sets its PurchaseKey flag,
 * 1 to 3, to 1 and shows the shared completion popup. Each failure method only shows the shared
 * failure popup. Both kinds hide that item's buy button, so the button stays hidden after either
 * outcome.
 */
using UnityEngine;



public class PurchaseFixed : MonoBehaviour {

    /// <summary>
    /// Shared by all three success methods; nothing here hides it again.
    /// </summary>
    [SerializeField]
    [Header("【購入完了ポップアップ】")]
    private GameObject _CompletePopUp;

    /// <summary>
    /// Shared by all three failure methods.
    /// </summary>
    [SerializeField]
    [Header("【購入失敗ポップアップ】")]
    private GameObject _MissPopUp;

    [SerializeField]
    [Header("【説明ポップアップ01】")]
    private GameObject _PopUp01;

    [SerializeField]
    [Header("【説明ポップアップ02】")]
    private GameObject _PopUp02;

    [SerializeField]
    [Header("【説明ポップアップ03】")]
    private GameObject _PopUp03;

    /// <summary>
    /// Hidden by both PurchaseComplete01 and PurchaseMiss01.
    /// </summary>
    [SerializeField]
    [Header("【Avaアニメ01】")]
    private GameObject _BuyButton01;

    /// <summary>
    /// Hidden by both PurchaseComplete02 and PurchaseMiss02.
    /// </summary>
    [SerializeField]
    [Header("【Avaアニメ02】")]
    private GameObject _BuyButton02;

    /// <summary>
    /// Hidden by both PurchaseComplete03 and PurchaseMiss03.
    /// </summary>
    [SerializeField]
    [Header("【Avaアニメ03】")]
    private GameObject _BuyButton03;

    //　▼　アイテム１を購入した時の処理
    public void PurchaseComplete01()
    {
        //キーを１にする
        PlayerPrefs.SetInt("PurchaseKey1", 1);

        //　購入完了後ポップアップ表示
        _CompletePopUp.SetActive(true);

        //　指定ボタンを非表示にする
        _BuyButton01.SetActive(false);

        //　ログ
        Debug.Log("衣装1がアンロックされました");
    }

    //　▼　アイテム１の購入が失敗した時の処理
    public void PurchaseMiss01()
    {
        //　購入失敗ポップアップを表示
        _MissPopUp.SetActive(true);

        //　指定ボタンを非表示にする
        _BuyButton01.SetActive(false);

        //　ログ
        Debug.Log("衣装1の購入に失敗しました");
    }

    //　▼　アイテム２を購入した時の処理
    public void PurchaseComplete02()
    {
        //キーを１にする
        PlayerPrefs.SetInt("PurchaseKey2", 1);

        //　購入完了後ポップアップ表示
        _CompletePopUp.SetActive(true);

        //　指定ボタンを非表示にする
        _BuyButton02.SetActive(false);

        //　ログ
        Debug.Log("衣装2がアンロックされました");
    }

    //　▼　アイテム２の購入が失敗した時の処理
    public void PurchaseMiss02()
    {
        //　購入失敗ポップアップを表示
        _MissPopUp.SetActive(true);

        //　指定ボタンを非表示にする
        _BuyButton02.SetActive(false);

        //　ログ
        Debug.Log("衣装2の購入に失敗しました");
    }

    //　▼　アイテム３を購入した時の処理
    public void PurchaseComplete03()
    {
        //キーを１にする
        PlayerPrefs.SetInt("PurchaseKey3", 1);

        //　購入完了後ポップアップ表示
        _CompletePopUp.SetActive(true);

        //　指定ボタンを非表示にする
        _BuyButton03.SetActive(false);

        //　ログ
        Debug.Log("衣装3がアンロックされました");
    }

    //　▼　アイテム３の購入が失敗した時の処理
    public void PurchaseMiss03()
    {
        //　購入失敗ポップアップを表示
        _MissPopUp.SetActive(true);

        //　指定ボタンを非表示にする
        _BuyButton03.SetActive(false);

        //　ログ
        Debug.Log("衣装3の購入に失敗しました");
    }

}
