/*
 * Brings three outfit button sets in line with PlayerPrefs. A purchase button is hidden once its
 * "PurchaseKeyN" is 1, and each outfit's change and no-change buttons follow "AvaTypeKey" as
 * ChangeDressUp writes it. Start runs the six refreshes when the scene loads, and NowDrees runs
 * the same six on demand. No refresh touches another's objects, so their order does not matter.
 */
using UnityEngine;

public class NowPlayerType : MonoBehaviour {

    [SerializeField]
    [Header("【購入ボタン01】")]
    private GameObject _PurchaseButton01;

     [SerializeField]
    [Header("【着せるボタン01】")]
    private GameObject _ChangeButton01;

     [SerializeField]
    [Header("【衣装を戻すボタン01】")]
    private GameObject _NoChangeButton01;

     [SerializeField]
    [Header("【購入ボタン02】")]
    private GameObject _PurchaseButton02;

     [SerializeField]
    [Header("【着せるボタン02】")]
    private GameObject _ChangeButton02;

     [SerializeField]
    [Header("【衣装を戻すボタン02】")]
    private GameObject _NoChangeButton02;

     [SerializeField]
    [Header("【購入ボタン03】")]
    private GameObject _PurchaseButton03;

     [SerializeField]
    [Header("【着せるボタン03】")]
    private GameObject _ChangeButton03;

     [SerializeField]
    [Header("【衣装を戻すボタン03】")]
    private GameObject _NoChangeButton03;

    //シーンが切り替わってもアバタータイプが初期化されないようにする処理
    void Start () {

        NowPurchase01();
        NowPurchase02();
        NowPurchase03();
        NowDressUp01();
        NowDressUp02();
        NowDressUp03();
    }

    //購入処理が実行されたら更新する
    public void NowDrees(){

        NowPurchase01();
        NowPurchase02();
        NowPurchase03();
        NowDressUp01();
        NowDressUp02();
        NowDressUp03();

    }



    //着せ替えボタン：現選択している衣装
    private void NowDressUp01(){
        // Only the values 1 and 0 act here. With AvaTypeKey 2 or 3 this pair keeps its current
        // state; for example, 3 leaves both 01 buttons as they were while NowDressUp03 shows
        // _NoChangeButton03.
        if(PlayerPrefs.GetInt("AvaTypeKey") == 1){
            _ChangeButton01.SetActive(false);
            _NoChangeButton01.SetActive(true);
        }else if(PlayerPrefs.GetInt("AvaTypeKey") == 0){
            _ChangeButton01.SetActive(true);
            _NoChangeButton01.SetActive(false);
        }
    }
        private void NowDressUp02(){
        if(PlayerPrefs.GetInt("AvaTypeKey") == 2){
            _ChangeButton02.SetActive(false);
            _NoChangeButton02.SetActive(true);
        }else if(PlayerPrefs.GetInt("AvaTypeKey") == 0){
            _ChangeButton02.SetActive(true);
            _NoChangeButton02.SetActive(false);
        }
    }
        private void NowDressUp03(){
        if(PlayerPrefs.GetInt("AvaTypeKey") == 3){
            _ChangeButton03.SetActive(false);
            _NoChangeButton03.SetActive(true);
        }else if(PlayerPrefs.GetInt("AvaTypeKey") == 0){
            _ChangeButton03.SetActive(true);
            _NoChangeButton03.SetActive(false);
        }
    }

    //購入ボタン：購入済みならボタン非表示
    private void NowPurchase01(){
        // An unset key reads as 0, so the button keeps its scene state; these checks only ever
        // hide a button and never show one again.
        if(PlayerPrefs.GetInt("PurchaseKey1") == 1){
            _PurchaseButton01.SetActive(false);
        }
    }

    private void NowPurchase02(){
        if(PlayerPrefs.GetInt("PurchaseKey2") == 1){
            _PurchaseButton02.SetActive(false);
        }
    }

    private void NowPurchase03(){
        if(PlayerPrefs.GetInt("PurchaseKey3") == 1){
            _PurchaseButton03.SetActive(false);
        }
    }


}
