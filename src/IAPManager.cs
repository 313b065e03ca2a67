/*
 * Sells in-app products through Unity IAP. Four product ids are registered as consumables, and
 * initialization runs only while the static store controller is null. Because the controller and
 * extensions are static, the connection made in one scene is reused by later instances. Buy
 * methods pass an id to BuyProductID, which does nothing until OnInitialized has stored both
 * objects. The store then calls ProcessPurchase, which grants ads removal, level unlocks or cash
 * by writing PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.Purchasing;

//Class for in-app purchases
public class IAPManager : MonoBehaviour , IStoreListener
{
	//Identiyfing product ids for Consumable items
	public static string iap_removeAds = "remove_ads";
	public static string iap_unlocklevels = "unlock_levels";
	public static string iap_cash500 = "cash_500";
	public static string iap_cash1000 = "cash_1000";

	//Script variables									//IMPORTANT *
	//Unity game engine needs to handle controller extension and related settings
	private static IStoreController m_StoreController;
	private static IExtensionProvider  m_StoreExtensionProvider;

	//Start
	void Start()
	{
		//First we check if unity has initialized else we setup the IAPManager
		if(m_StoreController == null)
		{
			// If an earlier initialization failed, the controller stays null, so the next
			// instance's Start tries again.
			InitializePurchasing();
		}
	}

	//First method to call when we need to setup the IAP
	//Check if Unity has setup the IAP manager
	public void InitializePurchasing()
	{
		if(IsInitialized())
		{
			return;
		}

		//Create a builder, first parameter is StandardPurchasingModule instance we have to pass for android Google Play Store
		//Add a product to sell (sets of Product IDs, mapped to consumables, non-consumables)
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		// Each id must match a product configured in the store. ProcessPurchase compares against
		// these same strings to decide what to grant.
		builder.AddProduct(iap_removeAds,ProductType.Consumable);			//Removing ads
		builder.AddProduct(iap_unlocklevels,ProductType.Consumable);		//Unlocking levels
		builder.AddProduct(iap_cash500,ProductType.Consumable);			//Buying the premium package for 500 units
		builder.AddProduct(iap_cash1000,ProductType.Consumable);			//Buying the premium package for 1000 units
		
		// Asynchronous: the result arrives later through OnInitialized or OnInitializeFailed on
		// this object.
		UnityPurchasing.Initialize(this,builder);
	}

	//Bool if unity have setup or not
	private bool IsInitialized()
	{
		//Only say we are initialized when both the sets are not null
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	//Call on button click to remove ad permanantly
	public void PurchaseRemoveADS()
	{
		BuyProductID(iap_removeAds);
	}

	//Call on button click to unlock all levels permanantly
	public void PurchaseUnlockLevels()
	{
		BuyProductID(iap_unlocklevels);
	}

	//Call on button click to purchase coins
	public void PurchaseCash500()
	{
		BuyProductID(iap_cash500);
	}

	//Call on button click to purchase reward coins
	public void PurchaseCash()
	{
		Debug.Log("加钱");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
	            
				// Calls the Java method "PurchaseCashReward" on the current Android activity
				// instead of going through the Unity IAP store.
				jo.Call("PurchaseCashReward");
			}
		}
	}

	//Call on button click to purchase reward coins
	public void PurchaseCash1000()
	{
		// Adds 5000 to the stored cash directly, with no store transaction.
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash") + 5000);
	}

	//This method is to buy the product based on product id
	void BuyProductID(string productId)
	{
		if(IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);
			// An unknown id or an unavailable product is skipped without notice, as is an
			// uninitialized store.
			if(product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'",product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				//Product not available
			}
		}
		else
		{
			//IsInitialized is false because Unity is IAP is either not initialized or failed to initialize
		}
	}

	//Restore pruchases are used most likely in apps like In-app purchase ad free or levels unlock
	public void RestorePurchases()
	{
		if(!IsInitialized())
		{
			return;
		}
	}

	//Inherited initialze functions
	//Called when Unity is initialized , both controller extensions are required else initialize failed
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		//Get actual controller and extension provider
		m_StoreController = controller;
		// These are the only assignments, so IsInitialized turns true only after this callback.
		m_StoreExtensionProvider = extensions;
	}

	//Called when Unity failed to initialize
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		//One of the reasons is can't fetch the whole purchase profile.
		//Check if product ids are right.
		//Check is key pem file is correctly configured.
	}

	//Listener for successful purchase
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		//If the purchased product matches the remove ad product
		if(string.Equals(args.purchasedProduct.definition.id,iap_removeAds,System.StringComparison.Ordinal))
		{
			// The match is exact and case-sensitive. Unrecognized ids grant nothing but still fall
			// through to the Complete return.
			PlayerPrefs.SetInt("ADSUNLOCK",1);
		}
		//If the purchased product matches the unlock levels product
		else if(string.Equals(args.purchasedProduct.definition.id,iap_unlocklevels,System.StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("UNLOCKLEVELS",1);
			// Writes the same LevelN keys that GuiScript.Preferences sets one at a time, covering
			// Level2 through Level20.
			PlayerPrefs.SetInt("Level2",1);
			PlayerPrefs.SetInt("Level3",1);
			PlayerPrefs.SetInt("Level4",1);
			PlayerPrefs.SetInt("Level5",1);
			PlayerPrefs.SetInt("Level6",1);
			PlayerPrefs.SetInt("Level7",1);
			PlayerPrefs.SetInt("Level8",1);
			PlayerPrefs.SetInt("Level9",1);
			PlayerPrefs.SetInt("Level10",1);
			PlayerPrefs.SetInt("Level11",1);
			PlayerPrefs.SetInt("Level12",1);
			PlayerPrefs.SetInt("Level13",1);
			PlayerPrefs.SetInt("Level14",1);
			PlayerPrefs.SetInt("Level15",1);
			PlayerPrefs.SetInt("Level16",1);
			PlayerPrefs.SetInt("Level17",1);
			PlayerPrefs.SetInt("Level18",1);
			PlayerPrefs.SetInt("Level19",1);
			PlayerPrefs.SetInt("Level20",1);

		}
		//If the purchased product matches cash500 product
		else if(string.Equals(args.purchasedProduct.definition.id,iap_cash500,System.StringComparison.Ordinal))
		{
			// Example: a stored total of 1200 becomes 1700.
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash") + 500);
		}

		//If the purchased product matches cash1000 product
		else if(string.Equals(args.purchasedProduct.definition.id,iap_cash1000,System.StringComparison.Ordinal))
		{
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash") + 1000);


		}
		else
		{
			//Unreconized purchase product
		}

		//Return PurchaseProcessingResult.Pending to stop to permit additional notificaiton such as through callback to a external server
		return PurchaseProcessingResult.Complete;
	}

	//This is inherited function to check failure reason
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{

	}
}
