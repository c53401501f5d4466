/*
 * Sells two consumable products, plus the android.test.purchased product, through Unity IAP and
 * credits them on MyGestore. Start triggers a single asynchronous initialization that registers
 * each general product id with its Apple and Google Play ids. OnInitialized then stores the
 * controller and extensions in static fields that every later purchase checks. A Buy method starts
 * a purchase whose credit arrives later in ProcessPurchase, which maps the general id to
 * comprati80Billy or comprati200Billy. With inmodalitaTset set, the two Buy methods skip the store
 * and credit straight away.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;


public class Purchaser : MonoBehaviour, IStoreListener
{

    public Gestore MyGestore;
    /// <summary>
    /// Checked only by Buy100Diamonds and Buy250Diamonds; BuyConsumable and ProcessPurchase ignore
    /// it.
    /// </summary>
    public bool inmodalitaTset;

    // Unity IAP objects 
    private static IStoreController m_StoreController;             // The Unity Purchasing system.
    /// <summary>
    /// Both fields are static, so they outlive this component and are shared with any other
    /// Purchaser; IsInitialized reports ready only when OnInitialized has set both.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;    // The store-specific Purchasing subsystems.

    // Product identifiers for all products capable of being purchased: 
    // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
    // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
    // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

    // General product identifiers for the consumable products.
    // Use these handles in the code to reference which product to purchase.
    private static string kProductID100_diamonds = "100_diamonds";
    /// <summary>
    /// General ids are what the code passes to BuyProductID and what ProcessPurchase compares
    /// against, on every store.
    /// </summary>
    private static string kProductID250_diamonds = "250_diamonds";

    // paga 1$ test
    private static string kProductNameGooglePlay100diamonds = "one_dollar";
    /// <summary>
    /// On Google Play the store-specific ids differ from the general ones, so 100_diamonds is sold
    /// as one_dollar and 250_diamonds as two_dollars.
    /// </summary>
    private static string kProductNameGooglePlay250diamonds = "two_dollars";

    /// <summary>
    /// On the Apple store the ids match the general ones.
    /// </summary>
    private static string kProductNameApple100diamonds = "100_diamonds";	// wow!! standard senza .diamonds
    private static string kProductNameApple250diamonds = "250_diamonds";


    // test android
    private static string kProductIDConsumable = "android.test.purchased";
    /// <summary>
    /// Registered below with a Google Play id only, and credited in ProcessPurchase the same way as
    /// 250_diamonds.
    /// </summary>
    private static string kProductNameGooglePlayConsumable = "android.test.purchased";


    /// <summary>
    /// Because the controller is static, a later Purchaser finds it set and skips initialization.
    /// </summary>
    void Start()
    {
        // Se non ho già un momento inizializzato inizializzo
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }


    /// <summary>
    /// Public, so it can be called again after OnInitializeFailed; once both static fields are set
    /// it returns at once, and otherwise each call starts a new asynchronous initialization.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductID100_diamonds, ProductType.Consumable, new IDs() { { kProductNameApple100diamonds, AppleAppStore.Name }, { kProductNameGooglePlay100diamonds, GooglePlay.Name }, });
        builder.AddProduct(kProductID250_diamonds, ProductType.Consumable, new IDs() { { kProductNameApple250diamonds, AppleAppStore.Name }, { kProductNameGooglePlay250diamonds, GooglePlay.Name }, });
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable, new IDs() { { kProductNameGooglePlayConsumable, GooglePlay.Name }, });

        // The Google Play configuration is set on the builder before Initialize receives it.
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// In test mode the credit is immediate; otherwise this returns before anything is bought, and
    /// the credit comes only if ProcessPurchase later receives 100_diamonds.
    /// </summary>
    public void Buy100Diamonds()
    {
        if (inmodalitaTset)
        {
            MyGestore.comprati80Billy();
        }
        else
        {
            // Buy the consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductID100_diamonds);
        }
    }

    /// <summary>
    /// Same pattern as Buy100Diamonds, crediting comprati200Billy on both paths.
    /// </summary>
    public void Buy250Diamonds()
    {
        if (inmodalitaTset)
        {
            MyGestore.comprati200Billy();
        }
        else
        {
            // Buy the consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductID250_diamonds);
        }
    }

    /// <summary>
    /// Always goes through the store, even with inmodalitaTset set; a success is credited through
    /// comprati200Billy in ProcessPurchase.
    /// </summary>
    public void BuyConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.

        BuyProductID(kProductIDConsumable);

        // Logged right after the purchase request, before any store response.
        Debug.Log("bui but test");
    }

    /// <summary>
    /// Every failure path only logs: not initialized, product unknown to this store or unavailable,
    /// or an exception. The caller receives no result, and no credit is given.
    /// </summary>
    void BuyProductID(string productId)
    {
        try
        {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                    // asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                // retrying initiailization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            // Returning here also keeps GetExtension from being called while the static provider
            // is still unset.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
        Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
        // Lists only products the store reports as available; BuyProductID refuses the ones left
        // out.
        Debug.Log("Available items:");
        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                Debug.Log(string.Join(" - ",
                    new[]
                    {
                item.metadata.localizedTitle,
                item.metadata.localizedDescription,
                item.metadata.isoCurrencyCode,
                item.metadata.localizedPrice.ToString(),
                item.metadata.localizedPriceString
                    }));
            }
        }
    }


    /// <summary>
    /// No retry is made here; IsInitialized stays false, so Buy and Restore calls only log until a
    /// later InitializePurchasing succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// The comparison uses definition.id, the general id, and is ordinal, so case must match
    /// exactly. An unrecognized product still falls through to Complete, so it is finished without
    /// any credit.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductID100_diamonds, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            MyGestore.comprati80Billy();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductID250_diamonds, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            MyGestore.comprati200Billy();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            MyGestore.comprati200Billy();
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// The log shows the store-specific id, so a failed 100_diamonds purchase on Google Play
    /// appears as one_dollar.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
