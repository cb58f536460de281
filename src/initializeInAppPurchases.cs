/*
 * Wraps Unity IAP. Awake keeps a single surviving object and starts store initialization once.
 * OnInitialized stores the controller and extensions in static fields, and only after that can the
 * Buy methods and RestorePurchases reach the store; before it they just log. ProcessPurchase maps
 * a product id to a static call on controllerMenu or controllerDirectorsCut and reports the
 * purchase as complete.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The in-app purchases: three hints, unlimited hints, ad removal and the director's cut. One
/// instance lives across scenes; a delivered purchase is handed to the menu or the director's cut,
/// a failed one is logged, and a finished restore sets purchasesRestored.
/// </summary>
public class initializeInAppPurchases : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set by the first instance to wake; Awake destroys any later instance.
    /// </summary>
    public static initializeInAppPurchases Instance;
    public static bool purchasesRestored;

    public static string productHints3 = "hints_3";
    public static string productHintsAll = "hints_unlimited";
    public static string productRemoveAds = "remove_ads";
    public static string productDirectorsCut = "directors_cut";

    /// <summary>
    /// Static, so the store is set up once per run even across scene loads. It stays null until
    /// OnInitialized runs.
    /// </summary>
    private static IStoreController storeController;
    private static IExtensionProvider storeExtensions;

    void Awake()
    {
        // A second copy, such as one built when the main menu loads again, destroys itself before
        // it could start another initialization.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // Initialization reports back through OnInitialized or OnInitializeFailed on this
        // listener.
        if (storeController == null)
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            // The three-hint pack is consumable and can be bought again and again; the other three
            // products are non-consumable.
            builder.AddProduct(productHints3, ProductType.Consumable);
            builder.AddProduct(productHintsAll, ProductType.NonConsumable);
            builder.AddProduct(productRemoveAds, ProductType.NonConsumable);
            builder.AddProduct(productDirectorsCut, ProductType.NonConsumable);
            UnityPurchasing.Initialize(this, builder);
        }
    }

    public void BuyHints3() { BuyProductID(productHints3); }
    public void BuyHintsAll() { BuyProductID(productHintsAll); }
    public void BuyRemoveAds() { BuyProductID(productRemoveAds); }
    public void BuyDirectorsCut() { BuyProductID(productDirectorsCut); }

    private void BuyProductID(string productId)
    {
        // Before initialization finishes, or if it failed, a purchase request only logs and does
        // nothing else.
        if (storeController == null)
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            return;
        }
        Debug.Log("Purchasing product: " + productId);
        storeController.InitiatePurchase(storeController.products.WithID(productId));
    }

    public void RestorePurchases()
    {
        if (storeController == null)
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // Restoring goes through the Apple store extension. purchasesRestored is set when the
        // callback arrives, whatever result the callback reports.
        storeExtensions.GetExtension<IAppleExtensions>().RestoreTransactions(result =>
        {
            Debug.Log("RestorePurchases finished: " + result);
            purchasesRestored = true;
        });
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason: " + error);
    }

    /// <summary>
    /// Called by the store for each delivered purchase; an unknown id is only logged. Returning
    /// Complete tells the store the purchase is finished, so it is not delivered again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string id = args.purchasedProduct.definition.id;
        Debug.Log("ProcessPurchase: PASS. Product: " + id);
        if (id == productHints3)
        {
            controllerMenu.purchaseHintAmount();
        }
        else if (id == productHintsAll)
        {
            controllerMenu.purchaseHintUnlock();
        }
        else if (id == productRemoveAds)
        {
            controllerMenu.purchaseAdRemoval();
        }
        else if (id == productDirectorsCut)
        {
            controllerDirectorsCut.purchaseDirectorsCut();
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("OnPurchaseFailed: FAIL. Product: " + product.definition.id + ", PurchaseFailureReason: " + failureReason);
    }
}
