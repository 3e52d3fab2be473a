using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ElriNix.Android.SDK;
using ElriNix.Android.SDK.Unity;
using ElriNix.Android.SDK.Unity.Response;
using ElriNix.Android.SDK.Unity.Packet;
using LitJson;



public class startUp : MonoBehaviour {
	
	
	/// <summary>
	/// These stay null until GetRecommendedPricesReceiver stores a reply, and can remain null if
	/// the SDK gives no price.
	/// </summary>
	private int? _price5000;
    private int? _price12000;
	private int? _price50000;
	
	private int? _priceHonolulu;
	private int? _priceMiami;
	private int? _priceSurvivor;
		
    private ElriNixContext _elriNixContext;
    private UserAuth _userAuth;
    private ElriNixPage _elriNixPage;

    private Localization _localization;
    private Licensing _licensing;

    /// <summary>
    /// The callbacks only ever set these flags. Nothing in this class clears them.
    /// </summary>
    private bool _showErrorUI;
    private bool _showSuccessUI;

    /// <summary>
    /// Both values are read once, in Awake, when the context is created.
    /// </summary>
    private static string _applicationToken = "YOUR_APPLICATION_TOKEN";
    private static string _encryptionKey = "YOUR_ENCRYPTION_KEY";

    private static Pricing _Pricing5000 = new Pricing(20, 0f, 0f);
    private static Pricing _Pricing12000 = new Pricing(40, 0f, 0f); 
    private static Pricing _Pricing50000 = new Pricing(60, 0f, 0f); 
    private static Pricing _PricingHonolulu = new Pricing(20, 0f, 0f); 
    private static Pricing _PricingMiami = new Pricing(20, 0f, 0f); 
    private static Pricing _PricingSurvivor = new Pricing(20, 0f, 0f); 
	
    /// <summary>
    /// Set up the ElriNix context and unity layer.
    /// </summary>
    void Awake()
    {
        Debug.Log("ELRINIX: Awake()");
        
        // The context must exist before the page, localization, licensing and auth objects, since
        // each is built from it.
        _elriNixContext = ElriNixManager.CreateContext(_applicationToken, _encryptionKey);
        Debug.Log("ELRINIX: Awake() new ElriNixContext ID: " + _elriNixContext.GetElriNixContextId());
        
        _elriNixPage = new ElriNixPage(_elriNixContext);
        
	    _localization = new Localization(_elriNixContext);
	    _licensing = new Licensing(_elriNixContext);
	    _userAuth = new UserAuth(_elriNixContext);
	    // The reply is routed by GameObject name and method name given as strings. Renaming the
	    // scene object or EnsureUserReceiver is not caught at compile time, and the callback is
	    // lost.
	    _userAuth.EnsureUserAsync("User Auth From Unity!", "StartUpGameObject(Clone)", "EnsureUserReceiver");
    }
	
	/// <summary>
    /// Ensure that ElriNix native resources are cleaned up when the application goes away!
    /// </summary>
    void OnApplicationQuit()
    {
        Debug.Log("ELRINIX: OnApplicationQuit()");
        
        // Each object is null-checked because Awake may have stopped partway, leaving later fields
        // unset.
        if (_userAuth != null)
        {
            _userAuth.Dispose();
        }
        
        if (_elriNixPage != null)
        {
            _elriNixPage.Dispose();
        }
        
        if (_localization != null)
        {
            _localization.Dispose();
        }
        
        if (_licensing != null)
        {
            _licensing.Dispose();
        }
    }
    
    /// <summary>
    /// Gets called to return an ensure user result to script land.
    /// ElriNixUserEnsureUserResult model object
    /// </summary>
    /// <param name="userJson">a string json version of an EnsureUserResult serialized by the unity interop layer</param>
    public void EnsureUserReceiver(string userJson) 
    {
        Debug.Log("ELRINIX: EnsureUserReceiver() received: " + userJson);
        
        // A null or empty reply is the only failure this method recognises. Any other string is
        // treated as a usable user.
        if (string.IsNullOrEmpty(userJson)) 
        {
            Debug.Log("ELRINIX: EnsureUserReceiver() ensure user failed");
            
            _showErrorUI = true;
        } 
        else
        {
            Debug.Log("ELRINIX: EnsureUserReceiver() ensure user succeeded, starting additional SDK work...");
            
            _showSuccessUI = true;

            // if we're here we know we can use that new user, 
            // let's try getting some virtual good pitch pricing 
            // so we can have a better chance of selling something
           IList<Pricing> virtualGoodPitchPricingRequestList = new List<Pricing>(6);
            virtualGoodPitchPricingRequestList.Add(_Pricing5000);
            virtualGoodPitchPricingRequestList.Add(_Pricing12000);
			virtualGoodPitchPricingRequestList.Add(_Pricing50000);
			
			 virtualGoodPitchPricingRequestList.Add(_PricingHonolulu);
            virtualGoodPitchPricingRequestList.Add(_PricingMiami);
			virtualGoodPitchPricingRequestList.Add(_PricingSurvivor);
			
            
            _localization.GetRecommendedPricesAsync(virtualGoodPitchPricingRequestList, "StartUpGameObject(Clone)", "GetRecommendedPricesReceiver");
        }
    }

    /// <summary>
    /// Gets called to return a get recommended prices result to script land.
    /// ElriNixGetRecommendedPricesResult model object
    /// </summary>
    /// <param name="recommendedPricesJson">a string json version of a GetRecommendedPricesResult serialized by the unity interop layer</param>
    public void GetRecommendedPricesReceiver(string recommendedPricesJson)
    {
        try
        {
            Debug.Log("ELRINIX: GetRecommendedPricesReceiver() START");
            Debug.Log("ELRINIX: GetRecommendedPricesReceiver() received: " + recommendedPricesJson);
            
            RecommendedPrices recommendedPrices = new RecommendedPrices(recommendedPricesJson);
            // Only the 5000 entry decides success for the whole batch. The other prices are stored
            // as returned and may still be null.
            if (recommendedPrices.GetRecommendedPrice(_Pricing5000) == null)
            {
                Debug.Log("ELRINIX: GetRecommendedPricesReceiver() failed to get recommended price");
                
                _showErrorUI = true;
            }
            else
            {
                // here we can use the recommended prices we could obtain to config the virtual good pitch pages!
                _price5000 = recommendedPrices.GetRecommendedPrice(_Pricing5000);
                _price50000 = recommendedPrices.GetRecommendedPrice(_Pricing50000);
                _price12000 = recommendedPrices.GetRecommendedPrice(_Pricing12000);
				_priceHonolulu = recommendedPrices.GetRecommendedPrice(_PricingHonolulu);
				_priceSurvivor = recommendedPrices.GetRecommendedPrice(_PricingSurvivor);
				_priceMiami = recommendedPrices.GetRecommendedPrice(_PricingMiami);
            }
        }
        catch (Exception e)
        {
            // Any exception from parsing or lookup is logged with its type and stack, then
            // reported through the error flag.
            Debug.Log("ELRINIX: GetRecommendedPricesReceiver() failed" + Environment.NewLine + e.GetType().Name + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
            
            _showErrorUI = true;
        }
        finally
        {
            // This runs on success, failure and exception alike, so every call logs a matching
            // DONE.
            Debug.Log("ELRINIX: GetRecommendedPricesReceiver() DONE");
        }
    }
    
    /// <summary>
    /// Sets up the test GPV1UI.
    /// No result json is specified.
    /// </summary>
    /// <param name="What">the name of a prize that will be awarded to user on sucessful payment.</param>
    public void Buy(string What)
    {
        // An unmatched value falls through every case, so no page is shown and no callback
        // follows.
        switch(What){
			
            case "5000":
                // The last argument equals the first Pricing argument for the same product (5000
                // uses 20, 12000 uses 40, 50000 uses 60).
                _elriNixPage.SetConsumableProduct("Coins5000id", "3000 Coins", "Get 3000 coins", 20);
                _elriNixPage.ShowPageAsync("StartUpGameObject(Clone)", "ShowPageReceiver");
                break;

            case "12000":
                _elriNixPage.SetConsumableProduct("Coins12000id", "7000 Coins", "Get 7000 coins", 40);
                _elriNixPage.ShowPageAsync("StartUpGameObject(Clone)", "ShowPageReceiver");
                break;
				
			case "50000":
                _elriNixPage.SetConsumableProduct("Coins50000id", "15000 Coins", "Get 15000 coins", 60);
                _elriNixPage.ShowPageAsync("StartUpGameObject(Clone)", "ShowPageReceiver"); 
             break;
			
			case "Honolulu":
                _elriNixPage.SetConsumableProduct("Honoluluid", "Honolulu", "Unlock Honolulu", 20);
                _elriNixPage.ShowPageAsync("StartUpGameObject(Clone)", "ShowPageReceiver");
                break; 
				
            case "Miami":
                _elriNixPage.SetConsumableProduct("Miamiid", "Miami", "Unlock Miami", 20);
                _elriNixPage.ShowPageAsync("StartUpGameObject(Clone)", "ShowPageReceiver");
                break; 

            case "Survivor":
                _elriNixPage.SetConsumableProduct("Survivorid", "Survivor", "Unlock Survivor", 20);
                _elriNixPage.ShowPageAsync("StartUpGameObject(Clone)", "ShowPageReceiver"); 
                break;
        }
    }
    
    /// <summary>
    /// Gets called to return a show page result to script land.
    /// ElriNixShowPageResult model object
    /// </summary>
    /// <param name="responseJson">a string json version of a challenge payment result serialized by the unity interop layer</param>
    public void ShowPageReceiver(string responseJson)
    {
        Response response = Response.GetInstance(responseJson);
        if(response == null) 
        {
            return;
        }
        
        // Any non-null response counts as success, a close included. A null response returns early
        // without touching either flag.
        _showSuccessUI = true;
        
        if (response is CloseResponse)
        {
        }
        else if (response is PurchaseSucceededResponse)
        {
            PurchaseSucceededResponse purchaseSucceededResponse = (PurchaseSucceededResponse)response;
            // These ids must match the ids given to SetConsumableProduct in Buy. Any other id
            // shows no animation.
            if(purchaseSucceededResponse.productId.Equals("Coins5000id"))
                Camera.mainCamera.SendMessage("AnimInApp", "5000");
			
			if(purchaseSucceededResponse.productId.Equals("Coins50000id"))
                Camera.mainCamera.SendMessage("AnimInApp", "50000");
            
			if(purchaseSucceededResponse.productId.Equals("Coins12000id"))
            Camera.mainCamera.SendMessage("AnimInApp", "12000");
			
            if(purchaseSucceededResponse.productId.Equals("Miamiid"))
            Camera.mainCamera.SendMessage("AnimInApp", "Miami");

            if(purchaseSucceededResponse.productId.Equals("Survivorid"))
            Camera.mainCamera.SendMessage("AnimInApp", "Survivor");
			
            if(purchaseSucceededResponse.productId.Equals("Honoluluid"))
            Camera.mainCamera.SendMessage("AnimInApp", "Honolulu");
            
            // now call license and interop tests
            _licensing.GetUnmanagedProductLicensesAsync(new string[] { "unityTestLicensableProductId" }, "StartUpGameObject(Clone)", "UnityInteropCallbackLoggingReceiver");
        }
    }

    /// <summary>
    /// Gets called to return a get licenses result to script land.
    /// ElriNixGetProductLicensesResult model object
    /// </summary>
    /// <param name="licensesJson">a string json version of a get licenses result serialized by the unity interop layer</param>
    public void GetUnmanagedProductLicensesReceiver(string licensesJson) 
    {
        Debug.Log("ELRINIX: GetUnmanagedProductLicensesReceiver() received: " + licensesJson);
    }
    
    /// <summary>
    /// Example IO callback to use as a default IO logger for anything other than specific launch callback methods.
    /// LoggingPacket model object
    /// </summary>
    /// <param name="message"> message to log</param>
    public void UnityInteropCallbackLoggingReceiver(string message)
    {
        Debug.Log("ELRINIX: UnityInteropCallbackLoggingReceiver() received: " + message);
    }
	
    /// <summary>
    /// Tests some basic Unity -> Android interaction to make sure basic functionality works.
    /// </summary>
    private void DoBasicInteropTests() 
    {
        using(AndroidJavaClass foo = new AndroidJavaClass("com.elrinix.sdk.unity.ElriNixManager")) {
            // simple scalar interaction test (results of which show up in LogCat)
            Debug.Log("ELRINIX: Awake() calling unityInteropUITest START");

            string stringArg = "e425c93e-6328-4e0b-d395-dc7ad5000401";
            foo.CallStatic<string>("unityInteropUITest", stringArg);
            
            Debug.Log("ELRINIX: Awake() calling unityInteropUITest DONE");
        }
    }

}
