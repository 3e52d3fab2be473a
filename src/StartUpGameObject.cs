/*
 * Drives the ElriNix store flow for two products. Awake builds the SDK context and helpers and, on
 * Android only, requests a user. EnsureUserReciever retries that request on an empty reply;
 * otherwise it asks for upgrade licenses and recommended prices. Those replies fill _appLicensed,
 * _priceApp and _priceFish, which OnGUI reads to enable and label its buy buttons.
 * ShowPageReciever handles the store page result, and OnApplicationQuit disposes the helpers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using	LitJson;
using ElriNix.Android.SDK.Unity;
using ElriNix.Android.SDK.Unity.Response;

/// <summary>
/// Every ElriNix callback targets this script by the string "StartUpGameObject", so the host
/// GameObject must carry that name and each receiver method must stay public.
/// </summary>
public class StartUpGameObject : MonoBehaviour {

	// Application is registered with ElriNix
	static string	_applicationToken = "YOUR_APPLICATION_TOKEN";

	// This application is encrypted
	static string	_encryptionKey = "YOUR_ENCRYPTION_KEY";

	// Pricing Points for recommended prices.
	static Pricing	_PricingApp		= new Pricing(2, 0, 0);
	static Pricing	_PricingFish	= new Pricing(100, 1, 1);
	
	/// <summary>
	/// These IDs must match in three places: what OnGUI sells, what GetLicensesReceiver finds and
	/// what ShowPageReciever checks.
	/// </summary>
	static string	_UpgradeProductID	= "upgrade_id";
	static string	_FishProductID	= "fish_id";


	ElriNixContext 	_elriNixContext;
	UserAuth      	_userAuth;
	ElriNixPage    	_elriNixPage;
	Localization 	_localization;
	
	
	Licensing		_licensing;
	/// <summary>
	/// Stays null until a license reply arrives; OnGUI offers the upgrade while it is null or
	/// false.
	/// </summary>
	bool?			_appLicensed;
	
	/// <summary>
	/// Both prices stay null until GetRecommendedPricesReceiver runs, and until then both buttons
	/// are disabled.
	/// </summary>
	int?			_priceApp		= null;
	int?			_priceFish	= null;
	
	
	
	///////////////////////////
	void Awake() {
		Debug.Log ("ELRINIX: Awake()");
		
		// Create a new ElriNixContext using your app's credentials.
		_elriNixContext = ElriNixManager.CreateContext (_applicationToken, _encryptionKey);
		
		Debug.Log ("ELRINIX: Awake() new ElriNixContext ID: " + _elriNixContext.GetElriNixContextId());
		
		// Instantiate the classes needed
		_elriNixPage    = new ElriNixPage    (_elriNixContext);
		_localization  = new Localization  (_elriNixContext);
		_licensing     = new Licensing     (_elriNixContext);
		_userAuth = new UserAuth(_elriNixContext);
		
		// Ensure that a user is present on device for purchases and licensing. 
		if (Application.platform == RuntimePlatform.Android)
		{
			// The two strings name the receiving object and method for the reply. Off Android no
			// request is made, so the prices never load.
			_userAuth.EnsureUserAsync("User Auth From Unity!","StartUpGameObject", "EnsureUserReciever");
		}
	}

    ///////////////////////////
    void OnApplicationQuit() {
        
        Debug.Log ("ELRINIX: OnApplicationQuit()");
        
        if (_userAuth != null) {
            _userAuth.Dispose();   
        }
        
        if (_elriNixPage != null) {
            _elriNixPage.Dispose();
        }
        
        if (_localization != null) {
            _localization.Dispose();
        }
        
        if (_licensing != null) {
            _licensing.Dispose();
        }
    }

	///////////////////////////
	void OnGUI() {
		
		string fish_str = "Buy Fish";
		string app_str = "Buy Full App";

		// Both prices must be present before the buttons are enabled, so the click handlers below
		// can read _priceFish.Value and _priceApp.Value.
		if(_priceApp!=null && _priceFish!=null)
		{
			GUI.enabled = true;
			fish_str = "Buy Fish  [" + _priceFish.Value +"]";
			app_str = "Buy Full App [" + _priceApp.Value +"]";
		}
		else
		{
			GUI.enabled = false;
		}

		// The size comes from the written differences: 245 wide and 60 high. The second button
		// starts 60 lower, so the two touch.
		if(GUI.Button(new Rect(140, 250, 505-260, 355-295), fish_str)){

			if (Application.platform == RuntimePlatform.Android){

				_elriNixPage.SetConsumableProduct (_FishProductID,"Fish","Increase your health",_priceFish.Value);			
				_elriNixPage.ShowPageAsync("StartUpGameObject","ShowPageReciever");		     
			}
		} 
		// The full app is offered until it is licensed.
		if(_appLicensed != true && GUI.Button(new Rect(140, 310, 505-260, 355-295), app_str)){

			if (Application.platform == RuntimePlatform.Android){

				// The upgrade goes through the same consumable call; whether it is owned is
				// tracked separately in _appLicensed.
				_elriNixPage.SetConsumableProduct (_UpgradeProductID,"Full App","Unlock the full app",_priceApp.Value);
				_elriNixPage.ShowPageAsync("StartUpGameObject","ShowPageReciever");
			}
		}
		GUI.contentColor = Color.white;

		// GetKeyUp is true only in the frame the key is let go, not in every frame it is held.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Calls the Java method ShowAdExit on the current Android activity; both JNI handles
			// are released by the using blocks.
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					activity.Call("ShowAdExit");
				}
			}
		}
	}
	

    ///////////////////////////
	 public void EnsureUserReciever(string userJson) {
		Debug.Log("ELRINIX: EnsureUserReciever() recieved: "+userJson);
		
		// An empty reply counts as failure and is retried at once, with no limit or delay.
		if (String.IsNullOrEmpty(userJson)) {

			Debug.Log("ELRINIX: EnsureUserReciever() ensure user failed");
			_userAuth.EnsureUserAsync("User Auth From Unity!","StartUpGameObject", "EnsureUserReciever");
		}
		else {
			
			Debug.Log("ELRINIX: EnsureUserReciever() ensure user succeeded, starting additional SDK work...");

			// The license and price requests are independent, so their replies can arrive in
			// either order.
			_licensing.GetUnmanagedProductLicensesAsync(new string[] {_UpgradeProductID}	, "StartUpGameObject", "GetLicensesReceiver");
			
			var pricesList = new List<Pricing>(2);
			pricesList.Add(_PricingApp);
			pricesList.Add(_PricingFish);
			_localization.GetRecommendedPricesAsync(pricesList, "StartUpGameObject", "GetRecommendedPricesReceiver");
		}
	}
	

    ///////////////////////////
	public void GetLicensesReceiver(string licensesJson) {
		Debug.Log("ELRINIX: GetLicensesReceiver() received: "+ licensesJson);

		try
		{
			// Expects a JSON array of objects with itemId. A parse error or a missing key is only
			// logged and leaves _appLicensed unchanged.
			JsonData jsonObject = JsonMapper.ToObject(licensesJson);
			
			for (int i = 0; i < jsonObject.Count; i++) {
				JsonData itemJson = jsonObject[i];

				string itemId = itemJson["itemId"].ToString();
				
				// The first match sets true and returns; an empty array or no match gives false.
				if(_UpgradeProductID.Equals(itemId))
				{
					_appLicensed = true;
					return;
				}
			}		
			
			// No keys match..
			_appLicensed = false;
		}
		catch(Exception e)
		{
			Debug.LogError("ELRINIX: GetLicensesReceiver() failed" + 
			               Environment.NewLine + e.GetType().Name + 
			               Environment.NewLine + e.Message + 
			               Environment.NewLine + e.StackTrace);
		}	
	}

    ///////////////////////////
	public void GetRecommendedPricesReceiver(string recommendedPricesJson) {

		Debug.Log("ELRINIX: GetRecommendedPricesReceiver() received: "+ recommendedPricesJson);
		
		RecommendedPrices prices = new RecommendedPrices (recommendedPricesJson);
		
		Debug.Log("ELRINIX: GetRecommendedPricesReceiver() lookup [base:" + _PricingApp.GetBasePrice() + " recommended:" + prices.GetRecommendedPrice(_PricingApp) + "]");
		Debug.Log("ELRINIX: GetRecommendedPricesReceiver() lookup [base:" + _PricingFish.GetBasePrice() + " recommended:" + prices.GetRecommendedPrice(_PricingFish) + "]");
		
		// Once both fields are set, the next OnGUI enables the buttons with these prices.
		_priceApp = prices.GetRecommendedPrice (_PricingApp);
		_priceFish = prices.GetRecommendedPrice (_PricingFish);
	}
	

    ///////////////////////////
	public void ShowPageReciever(string responseJson) {

		Debug.Log("ELRINIX: ShowPageReciever() recieved: "+responseJson);
		
		Response response = Response.GetInstance(responseJson);
		// An unrecognized reply type is logged and ignored.
		if (response == null) {
			Debug.LogError("ELRINIX: ShowPageReceiver() Unrecognized Response type!");
			return;
		}
		
		if (response is CloseResponse)
		{
		}
		else if (response is PurchaseSucceededResponse)
		{
			PurchaseSucceededResponse purchaseResponse = (PurchaseSucceededResponse)response;
			Debug.Log("ELRINIX: ShowPageReceiver() Purchased:  type:" + purchaseResponse.responseType +
			          " amount:" + purchaseResponse.amount + " productId:" + purchaseResponse.productId + 
			          " productName:" + purchaseResponse.productName + " transactionId:" + purchaseResponse.transactionId);
			
			if(_FishProductID.Equals(purchaseResponse.productId))
			{
                // A fish purchase only saves PlayerPrefs; nothing is changed here before the save.
                PlayerPrefs.Save(); 

				Debug.Log("ELRINIX: ShowPageReceiver()");
			}
			else if (_UpgradeProductID.Equals(purchaseResponse.productId))
			{
				// The upgrade button is hidden at once, without waiting for a new license query.
				_appLicensed = true;
			}
		}
	}
}
