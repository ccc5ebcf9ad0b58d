/*
 * Shows the buy panel on onBuyButton and hides it on onComplete.
 */
using UnityEngine;

public class BuySave : MonoBehaviour
{

    public GameObject _BuyPanel;

    public void onBuyButton(){
        _BuyPanel.SetActive(true);
        
    }

    public void onComplete(){
        _BuyPanel.SetActive(false);
    }

}
