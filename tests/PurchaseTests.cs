/*
 * Drives the coin shop, the payment SDK's start-up and its pages. PayNextPage makes the next page
 * answer as paid. Clicks go to buttons placed by Player.Button, or to fixed screen points for the
 * StartUpGameObject's GUI. Results are read from the script's points, Engine.AndroidCalls,
 * Engine.Log and private fields read through reflection.
 */
using System.Linq;
using System.Reflection;
using ElriNix.Android.SDK.Unity;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static readonly Vector3 InApp = new Vector3(30, 30, 0), Buy1 = new Vector3(32, 30, 0), Buy3 = new Vector3(34, 30, 0);

	/// <summary>
	/// Matches the whole call text exactly.
	/// </summary>
	static bool Called(string call) { return Engine.AndroidCalls.Contains(call); }

	[Fact]
	public void ACoinPackAddsItsCoinsOnlyWhenThePageAnswersAPurchase()
	{
		script game = Play.Start(Play.SavedPrefs(1, 2, 100), 1);
		Player.Button("InApp", InApp, 17);
		Player.Button("Meni buy1", Buy1, 18);
		Player.Button("Meni buy3", Buy3, 18);
		Player.Click(InApp);
		Assert.True(Called("GetMoreCoins()"));
		// Without a paid page, the buy only asks and the points stay at 100.
		Player.Click(Buy1);
		Assert.True(Called("ClickedToBuyInApp(50000)"));
		Assert.Equal(100, game.points);

		ElriNixPage.PayNextPage();
		Player.Click(Buy1);
		// Pack 1 adds 15000: 100 + 15000 = 15100. Pack 3 then adds 3000, for 18100.
		Assert.Equal(15100, game.points);
		Assert.True(Called("BoughtInApp(50000)"));
		ElriNixPage.PayNextPage();
		Player.Click(Buy3);
		Assert.Equal(18100, game.points);
		Assert.True(Called("BoughtInApp(5000)"));
	}

	[Fact]
	public void TheSdkStartsWithAUserAndTheRecommendedPricesAndRejectsAReplyWithoutThem()
	{
		Play.Start(Play.FreshPrefs(), 1);
		Assert.Contains("ELRINIX: EnsureUserReceiver() ensure user succeeded, starting additional SDK work...", Engine.Log);
		// Splitting on "recommendedPrice" into 7 pieces means the reply listed six price entries.
		Assert.Single(Engine.Log, line => line.StartsWith("ELRINIX: GetRecommendedPricesReceiver() received: [") && line.Split("recommendedPrice").Length == 7);
		Assert.DoesNotContain(Engine.Log, line => line.Contains("failed"));

		// A reply with a single entry is logged as failing.
		GameObject.Find("StartUpGameObject(Clone)").SendMessage("GetRecommendedPricesReceiver", "[{\"basePrice\":40,\"recommendedPrice\":40}]");
		Assert.Contains("ELRINIX: GetRecommendedPricesReceiver() failed to get recommended price", Engine.Log);
	}

	static object Field(string name)
	{
		var shop = GameObject.Find("StartUpGameObject").GetComponent<StartUpGameObject>();
		// Reads a private instance field of the StartUpGameObject component through reflection.
		return typeof(StartUpGameObject).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shop);
	}

	// The buttons' rects, from the top of the screen: the fish's (140, 250, 245, 60), the full app's just below.
	static void ClickFish() { ClickAt(280); }
	/// <summary>
	/// The fish's rect spans 250 to 310 from the top, so 280 hits it. The app's button is clicked
	/// at 340, below 310.
	/// </summary>
	static void ClickApp() { ClickAt(340); }

	static void ClickAt(float top)
	{
		// Mouse y counts from the bottom, so a distance from the top becomes Screen.height - top.
		Engine.SetMouse(200, Screen.height - top, true);
		Engine.Frame();
		Engine.SetMouse(200, Screen.height - top, false);
		Engine.Frame();
	}

	[Fact]
	public void TheFishIsSoldAtItsRecommendedPriceOnceThePricesAreIn()
	{
		Play.Start(Play.FreshPrefs(), 1);
		Assert.Equal(false, Field("_appLicensed"));
		GameObject shop = GameObject.Find("StartUpGameObject");
		// With an empty price list, the fish click opens no page.
		shop.SendMessage("GetRecommendedPricesReceiver", "[]");
		ClickFish();
		Assert.DoesNotContain(Engine.Log, line => line.Contains("ShowPageReciever"));

		shop.SendMessage("GetRecommendedPricesReceiver", "[{\"basePrice\":2,\"recommendedPrice\":3},{\"basePrice\":100,\"recommendedPrice\":120}]");
		ClickFish();
		Assert.Contains("ELRINIX: ShowPageReciever() recieved: {\"responseType\":\"Close\"}", Engine.Log);
		ElriNixPage.PayNextPage();
		ClickFish();
		// The amount paid is the recommended 120 for base price 100. Buying the fish does not
		// license the app.
		Assert.Contains(Engine.Log, line => line.Contains("amount:120 productId:fish_id"));
		Assert.Equal(false, Field("_appLicensed"));
	}

	[Fact]
	public void TheFullAppIsOfferedAtItsRecommendedPriceUntilAPaidPageLicensesIt()
	{
		Play.Start(Play.FreshPrefs(), 1);
		ClickApp();
		Assert.Contains("ELRINIX: ShowPageReciever() recieved: {\"responseType\":\"Close\"}", Engine.Log);
		ElriNixPage.PayNextPage();
		ClickApp();
		Assert.Contains(Engine.Log, line => line.Contains("amount:2 productId:upgrade_id"));
		// Marks the log, so only lines after it are checked for a page.
		int seen = Engine.Log.Count;
		ClickApp();
		Assert.DoesNotContain(Engine.Log.Skip(seen), line => line.Contains("ShowPageReciever"));
	}

	[Fact]
	public void CoinsGrantedByThePhonesActivityAreAddedByPack()
	{
		script game = Play.Start(Play.SavedPrefs(1, 2, 0), 1);
		foreach (string pack in new[] { "Novac5000", "Novac10000", "Novac20000", "Error", "Novac1" })
			game.SendMessage("UnlockInAppInGame", pack);
		// 5000 + 10000 + 20000 = 35000. "Error" and "Novac1" add nothing.
		Assert.Equal(35000, game.points);
	}
}
