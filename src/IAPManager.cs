/*
 * Debug_ConsumeAllProducts registers three consumable product IDs with Unity IAP and initializes
 * purchasing with a listener that does nothing in any callback except ProcessPurchase, which
 * returns Complete.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPManager : MonoBehaviour {

    //ログ用
    public void Debug_ConsumeAllProducts()
    {

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct("dressupmaid01v7", ProductType.Consumable);
        builder.AddProduct("dressupmarin02v7", ProductType.Consumable);
        builder.AddProduct("dressupseihuku03v7", ProductType.Consumable);

        UnityPurchasing.Initialize(new DebugStoreListener(), builder);
        
    }

    //ログ用
    private class DebugStoreListener : IStoreListener
    {
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {

        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
        }

        public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
        {


        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            // Complete tells Unity IAP the purchase needs no further processing, so it is finished
            // here while nothing is granted or recorded.
            return PurchaseProcessingResult.Complete;
        }


    }
}
