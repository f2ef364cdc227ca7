/*
 * Sells and remembers a single non-consumable no-ads product through Unity IAP. An outside caller
 * runs doStartSetup, which sets the product id and optionally clears the stored flag. It also
 * tells GameManagerLink if the flag is already 1, then starts InitializePurchasing. Unity IAP
 * later calls OnInitialized, which fills the static controller and extension fields needed by
 * IsInitialized, the buy and restore calls, and the metadata getters. A completed purchase returns
 * through ProcessPurchase, which stores the flag and notifies the game manager.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;

/***********************************************************/
// In App Billing
/***********************************************************/
public class IAP : MonoBehaviour, IStoreListener{
   	/// <summary>
   	/// When true, doStartSetup writes 0 to the stored flag, so every run starts as unpurchased.
   	/// </summary>
   	public bool bResetOnstartTesting; // from IAP script - to reset purchases

	//               Root link
	//***************************************************
	[NonSerialized]
	public Root RootLink;

	/***********************************************************/
	// iAPController
	/***********************************************************/
	private static IStoreController m_StoreController;          
    private static IExtensionProvider m_StoreExtensionProvider; 	
	/***********************************************************/
    // for play store
	/***********************************************************/
	public string sNoAdsProductGID;
	
	/***********************************************************/	
	// Awake
	/***********************************************************/	
	void aAwake()
	{
	}		
	/***********************************************************/	
	// from native script when app is game ready and can run singal to onstart func
	/***********************************************************/	
	public void doStartSetup()
	{					
		// product names 
		sNoAdsProductGID = "noadsproduct";
		
		if(bResetOnstartTesting){ // testing
			ZPlayerPrefs.SetInt(sNoAdsProductGID,0);
		}		

		// if have -no ads then update menu			
		if(ZPlayerPrefs.GetInt(sNoAdsProductGID)==1) {
			RootLink.GameManagerLink.CheckNSetNoAdsButtonAchivement();
		}	
		
		// init iAP
		if (m_StoreController == null) {
			InitializePurchasing();
	    }
	}
	/***********************************************************/
	// InitializePurchasing
	/***********************************************************/
   	public void InitializePurchasing() 
{
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(
			StandardPurchasingModule.Instance(), new IPurchasingModule[0]);        
        
		/***********************************************************/
		// Add products
		/***********************************************************/
        builder.AddProduct(sNoAdsProductGID, 
			ProductType.NonConsumable, 
			new IDs() { 

			{ sNoAdsProductGID, "GooglePlay" }, 
			{ sNoAdsProductGID, "AppleAppStore" } });

        // Initialization is asynchronous and finishes through OnInitialized or OnInitializeFailed
        // on this object.
        UnityPurchasing.Initialize(this, builder);
    }

	
	/***********************************************************/
	// IsInitialized
	/***********************************************************/
	private bool IsInitialized()
	    {
			return (m_StoreController != null && 
		        m_StoreExtensionProvider != null);
	    }
	
	/***********************************************************/
	// BuyNoAds
	/***********************************************************/	
	public void BuyNoAds()
	{		
		// Reads the stored flag first, so an owned product is not bought again.
		if(ZPlayerPrefs.GetInt(sNoAdsProductGID)!=1){
			BuyProductID(sNoAdsProductGID);
		}
	}
	
	/***********************************************************/
	// GetCost
	/***********************************************************/
	public string GetCost(string productId)
	{
		// Works only after OnInitialized, since m_StoreController is null before then. The id must
		// also be one the catalogue knows, or there is no product to read.
		return m_StoreController.products.WithID(productId).metadata.localizedPriceString;
	}
	
	public string GetDescription(string productId)
	{
		return m_StoreController.products.WithID(productId).metadata.localizedDescription;
	}
	
	public string GetTitle(string productId)
	{
		return m_StoreController.products.WithID(productId).metadata.localizedTitle;
	}

	/***********************************************************/
	// BuyProduct
	/***********************************************************/	
	void BuyProduct(string productId)
	{
	
	}
	
	/***********************************************************/
	// BuyProductID
	/******************************	*****************************/	
	void BuyProductID(string productId)
	    {
 	       // If the stores throw an unexpected exception, use try..catch to protect my logic here.
			try                                                                        
	        {
	            // If the Purchasing system has been initialized...
	            if (IsInitialized()) 
				{
	                // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
					Product product = m_StoreController.products.WithID(productId);
	
	                // If the look up found a product for this device's store and that product is ready to be sold ... 
					if (product != null && product.availableToPurchase) 
					{
	                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. 
						// The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
						m_StoreController.InitiatePurchase(product);
	                } 
					else 
					{ // ... report the product look-up failure situation  
						Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
	                }
	            }
	            else 
				{  
	                Debug.Log("BuyProductID FAIL. Not initialized.");                // ... report the fact Purchasing has not succeeded initializing yet. 
	            }			
	        }
	        catch (Exception e)  {
	            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);           
	        }
	    }
	
	/***********************************************************/
	// RestorePurchases
	/********************************************************/
   public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {  
            Debug.Log("RestorePurchases FAIL. Not initialized.");// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            return;
        }
	
        // If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");               // ... begin restoring purchases
			
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
				Debug.Log("RestorePurchases continuing: " + result 
					+ ". If no further messages, no purchases available to restore.");
			});
        }else {
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " 
				+ Application.platform);      
		}
    }

	/***********************************************************/
	// -------------------Stuff called for iAP --------
	// Called when IAP is ready & init complete
	/***********************************************************/
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) 
	{
        Debug.Log("OnInitialized: PASS");   
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
	
	/***********************************************************/
	// Called when Failed
	/***********************************************************/
	public void OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
	
	/***********************************************************/
	// Called when consumption of purchase to be joined up
	/***********************************************************/
   public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
				

        if (String.Equals(args.purchasedProduct.definition.id, 
			sNoAdsProductGID, StringComparison.Ordinal)) 
		{
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
			// Writing 1 here is the value that doStartSetup and BuyNoAds read back.
			ZPlayerPrefs.SetInt (sNoAdsProductGID,1);
			
			RootLink.GameManagerLink.CheckNSetNoAdsButtonAchivement(); // turn off ads mode when purchde
        }
        else {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Returned for matched and unmatched products alike, so the store treats every transaction
        // as finished.
        return PurchaseProcessingResult.Complete;
    }
	
	/***********************************************************/
    // Called when Purchase fails
	/***********************************************************/
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {

		// Logs storeSpecificId, which here equals the generic id.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));	
	}	
		
	}
