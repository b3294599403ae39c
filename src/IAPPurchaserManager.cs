/*
 * Wraps Unity IAP for four products. The first instance's Awake keeps it across scenes and starts
 * UnityPurchasing, whose OnInitialized callback stores the controller. Until that callback, every
 * buy shows the cannot-process message and ConvertToLocal does nothing. ProcessPurchase grants the
 * purchased product by id and shows the matching MainMenu message, so MainMenu.Instance must exist
 * when the store calls back.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Lazy singleton over the store: starts it with the four products, buys them, grants what a paid
/// purchase brings and tells the main menu the outcome.
/// </summary>
public class IAPPurchaserManager : MonoBehaviour, IStoreListener
{
    private static IAPPurchaserManager instance;
    public static IAPPurchaserManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("IAPPurchaserManager").AddComponent<IAPPurchaserManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// These ids must match the products set up in the store.
    /// </summary>
    public const string REMOVE_ADS = "remove_ads";
    public const string CASH_BUNDLE_ONE = "cash_bundle_one";
    public const string CASH_BUNDLE_TWO = "cash_bundle_two";
    public const string BUNDLE = "bundle";
    public const int CASH_BUNDLE_ONE_COINS = 5000;
    public const int CASH_BUNDLE_TWO_COINS = 10000;

    private IStoreController storeController;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            InitializePurchasing();
        }
    }

    void InitializePurchasing()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance();
        // In Unity IAP, non-consumables are bought once and can be restored, while consumables can
        // be bought again and again.
        builder.AddProduct(REMOVE_ADS, ProductType.NonConsumable);
        builder.AddProduct(CASH_BUNDLE_ONE, ProductType.Consumable);
        builder.AddProduct(CASH_BUNDLE_TWO, ProductType.Consumable);
        builder.AddProduct(BUNDLE, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void RemoveAds()
    {
        BuyProductID(REMOVE_ADS);
    }

    public void BuyCashBundleOneConsumable()
    {
        BuyProductID(CASH_BUNDLE_ONE);
    }

    public void BuyCashBundleSecondConsumable()
    {
        BuyProductID(CASH_BUNDLE_TWO);
    }

    public void BuyCashBundleThirdNonConsumable()
    {
        BuyProductID(BUNDLE);
    }

    void BuyProductID(string productId)
    {
        // The product is null if the store is not ready or the id is unknown. Both cases, like a
        // product not on sale, end in the cannot-process message.
        Product product = storeController == null ? null : storeController.products.WithID(productId);
        if (product != null && product.availableToPurchase)
        {
            storeController.InitiatePurchase(product);
        }
        else
        {
            MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.CannotProcessPurchaseMsg);
        }
    }

    /// <summary>
    /// Writes the store's local prices into the main menu's four price texts, in product order.
    /// </summary>
    public void ConvertToLocal()
    {
        if (storeController == null)
        {
            return;
        }
        // The text names are shifted: text one gets the remove-ads price, texts two and three get
        // the cash bundles, and text four gets the bundle.
        MainMenu.Instance.purchaseOneInLocalCurrencyText.text = storeController.products.WithID(REMOVE_ADS).metadata.localizedPriceString;
        MainMenu.Instance.purchaseTwoInLocalCurrencyText.text = storeController.products.WithID(CASH_BUNDLE_ONE).metadata.localizedPriceString;
        MainMenu.Instance.purchaseThreeInLocalCurrencyText.text = storeController.products.WithID(CASH_BUNDLE_TWO).metadata.localizedPriceString;
        MainMenu.Instance.purchaseFourInLocalCurrencyText.text = storeController.products.WithID(BUNDLE).metadata.localizedPriceString;
    }

    public void OnInitialized(IStoreController controller)
    {
        storeController = controller;
    }

    /// <summary>
    /// Returning Complete tells Unity IAP the purchase is finished, so it is not delivered again.
    /// An id matching none of the four is only logged.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string id = args.purchasedProduct.definition.id;
        if (id == REMOVE_ADS)
        {
            AdsManager.Instance.RemoveAds();
            MainMenu.Instance.RemoveAdsButton.SetActive(false);
            MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.AdsRemoveMsg);
        }
        else if (id == CASH_BUNDLE_ONE)
        {
            GameManager.Instance.UpdateCurrencyStatus(CASH_BUNDLE_ONE_COINS);
            MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.PurchaseOneMsg);
        }
        else if (id == CASH_BUNDLE_TWO)
        {
            GameManager.Instance.UpdateCurrencyStatus(CASH_BUNDLE_TWO_COINS);
            MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.PurchaseTwoMsg);
        }
        else if (id == BUNDLE)
        {
            // The bundle grants no coins here. It only sets "BundleBuy" to 1 and hides its button.
            PlayerPrefs.SetInt("BundleBuy", 1);
            PlayerPrefs.Save();
            MainMenu.Instance.PurchaseBundleProduct.SetActive(false);
            MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.PurchaseThreeMsg);
        }
        Debug.Log("Purchased: " + id);
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
        MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.CannotProcessPurchaseMsg);
    }
}
