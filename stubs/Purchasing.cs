// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: the store initialises with
// the products asked for, none of them bought, and never reports a purchase by itself.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { Unknown }
    public enum PurchaseProcessingResult { Complete }

    public class Product { }
    public class PurchaseEventArgs { }
    public interface IStoreController { }
    public interface IExtensionProvider { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> products = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(id + " (" + type + ")");
            return this;
        }
    }

    public static class UnityPurchasing
    {
        class Store : IStoreController, IExtensionProvider { }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // OnInitialized is called at once, before Initialize returns, while Unity IAP calls it
            // later, once the store has answered.
            Debug.Log("UnityPurchasing initialised: " + string.Join(", ", builder.products) + "; none bought");
            Store store = new Store();
            listener.OnInitialized(store, store);
        }
    }
}
