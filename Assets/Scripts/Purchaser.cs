/*
 * Runs in-app purchases through Unity IAP. InitializePurchasing registers every distinct id from
 * Common.productIdList as a consumable, plus one non-consumable and one subscription, then starts
 * UnityPurchasing with this object as listener. OnInitialized keeps the controller and extensions
 * in static fields, which OnDestroy clears. All Buy methods go through BuyProductID, which always
 * buys kProductIDConsumable and, until the store is ready, retries every 2 seconds. Every outcome
 * ends with the wait window hidden and BuyRmbWin.Instance.paySuccessBack called. This covers
 * success, failure and giving up.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so the store connection is shared by every Purchaser until one is destroyed.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";  
    // Google Play Store-specific product identifier subscription product.
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original"; 

    /// <summary>
    /// This id must be one of the ids registered at initialisation. If it is not, WithID finds no
    /// product and BuyProductID does nothing.
    /// </summary>
    public string kProductIDConsumable = "consumable";
    public string kProductIDNonConsumable = "nonconsumable";
    public string kProductIDSubscription = "subscription";

    void Start()
    {
    }

    public void initData() {
        if (m_StoreController == null) {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing() 
    {
        // Both static references must be set; this prevents a second initialisation.
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        var checkIdList = new System.Collections.Generic.List<string>();
        // checkIdList skips duplicates, so an id listed twice in Common.productIdList is
        // registered once.
        for (int i = 0; i < Common.productIdList.Count; i++) {
            string activeId = Common.productIdList[i].productId;
            if (!checkIdList.Contains(activeId)) {
                checkIdList.Add(activeId);
                builder.AddProduct(activeId, ProductType.Consumable);
            }
        }

        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);


        // On the Apple store and on Google Play this product uses the store-specific ids instead
        // of kProductIDSubscription.
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs(){
                { kProductNameAppleSubscription, AppleAppStore.Name },
                { kProductNameGooglePlaySubscription, GooglePlay.Name },
                  });
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyConsumable()
    {
        // Only this entry point resets the retry count; the other two keep counting from any
        // earlier attempts.
        initTime = 0;
        BuyProductID();
    }


    public void BuyNonConsumable()
    {
        BuyProductID();    
    }


    public void BuySubscription()
    {
        BuyProductID();
    }

    int initTime = 0;
    void BuyProductID()
    {
        if (IsInitialized())
        {
            // Whichever Buy method was called, the product bought is always kProductIDConsumable.
            Product product = m_StoreController.products.WithID(kProductIDConsumable);

            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
        }
        else
        {
            IncClass.tipTextWin("Wait for retry:times " + (++initTime));
            // The count reaches 16 on the sixteenth failed call, after 15 waits of 2 seconds
            // (about 30 s). The purchase is then abandoned through the same callback as a finished
            // one.
            if (initTime > 15) {
                IncClass.hideWaitWin();
                BuyRmbWin.Instance.paySuccessBack();
            }
            else
            {
                // Invoke calls the method by name after 2 seconds, which re-runs the check on this
                // same object.
                Invoke("BuyProductID", 2);
            }
        }
    }


    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            IncClass.tipTextWin("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ...
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            IncClass.tipTextWin("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem. 
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>(); 
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then no purchases
                // are available to be restored.
                IncClass.tipTextWin("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        } else {
            IncClass.tipTextWin("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Shows message 634 and logs its text before the store references are kept.
        IncClass.tipTextWin(634);
        Debug.Log(IncClass.Inter(634));
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
        

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        IncClass.tipTextWin("Init Fail:" + error);
    }
        

    /// <summary>
    /// Called by Unity IAP for each new or restored purchase.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {        
            if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, System.StringComparison.Ordinal))
            {
                IncClass.tipTextWin(635);
                // A receipt is saved only for the consumable id; the other two known ids are
                // accepted with no action.
                Common.receipt = args.purchasedProduct.receipt;
            }
            else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, System.StringComparison.Ordinal))
            {
            }    
            else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, System.StringComparison.Ordinal))
            {
            }                             
            else
            {
                IncClass.tipTextWin(string.Format("Error. Unrecognized product: {0}", args.purchasedProduct.definition.id));
            }

        IncClass.hideWaitWin();
        // Runs for every purchase, including unrecognised ids.
        BuyRmbWin.Instance.paySuccessBack();

        // Complete tells Unity IAP the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        IncClass.hideWaitWin();

        // The failure path also calls paySuccessBack; only a user cancel skips message 633.
        BuyRmbWin.Instance.paySuccessBack();
        if (failureReason == PurchaseFailureReason.UserCancelled) {
        } else {
            IncClass.tipTextWin(633);
        }
    }

    void OnDestroy()
    {
        // Clearing the static fields lets a later instance initialise again through initData.
        m_StoreController = null;
        m_StoreExtensionProvider = null;
    }
}
