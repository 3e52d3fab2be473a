// Stand-in for the ElriNix payment SDK's C# layer (sign-in, localized prices, licences and the
// payment page). It answers at once, by name, as the SDK's native side calls back:
// GameObject.Find(objectName).SendMessage(method, json). Sign-in gives a local user; the licence
// server always refuses; the payment page answers unpaid unless a test's own call says otherwise.
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
using ElriNix.Android.SDK.Unity.Packet;

namespace ElriNix.Android.SDK.Unity
{
	public static class ElriNixManager
	{
		static int contexts;
		public static ElriNixContext CreateContext(string applicationToken, string encryptionKey)
		{
			return new ElriNixContext("context-" + ++contexts);
		}
	}

	public class ElriNixContext
	{
		readonly string id;
		public ElriNixContext(string id) { this.id = id; }
		public string GetElriNixContextId() { return id; }
	}

	public abstract class ElriNixService : IDisposable
	{
		protected readonly ElriNixContext context;
		protected ElriNixService(ElriNixContext context) { this.context = context; }
		public void Dispose() { }
	}

	public class UserAuth : ElriNixService
	{
		public UserAuth(ElriNixContext context) : base(context) { }

		/// <summary>Sign-in stand-in: the device's local user, at once.</summary>
		public void EnsureUserAsync(string message, string objectName, string method)
		{
			Reply.Send(objectName, method, "{\"userId\":\"local-user\",\"context\":\"" + context.GetElriNixContextId() + "\"}");
		}
	}

	/// <summary>A product's pricing point; its base price is what a recommendation starts from.</summary>
	public class Pricing
	{
		readonly int basePrice;
		public Pricing(int basePrice, float minimum, float maximum) { this.basePrice = basePrice; }
		public int GetBasePrice() { return basePrice; }
	}

	public class Localization : ElriNixService
	{
		public Localization(ElriNixContext context) : base(context) { }

		/// <summary>Answers a recommended price for each pricing asked: with no market data here, its base price.</summary>
		public void GetRecommendedPricesAsync(IList<Pricing> prices, string objectName, string method)
		{
			var json = new StringBuilder("[");
			foreach (Pricing p in prices)
			{
				if (json.Length > 1) json.Append(',');
				json.Append("{\"basePrice\":").Append(p.GetBasePrice()).Append(",\"recommendedPrice\":").Append(p.GetBasePrice()).Append('}');
			}
			Reply.Send(objectName, method, json.Append(']').ToString());
		}
	}

	/// <summary>The recommended prices of a GetRecommendedPricesAsync reply.</summary>
	public class RecommendedPrices
	{
		readonly Dictionary<int, int> prices = new Dictionary<int, int>();

		public RecommendedPrices(string json)
		{
			JsonData list = JsonMapper.ToObject(json);
			for (int i = 0; i < list.Count; i++)
				prices[(int)list[i]["basePrice"]] = (int)list[i]["recommendedPrice"];
		}

		/// <summary>The price recommended for that pricing, or null when the reply lacks it.</summary>
		public int? GetRecommendedPrice(Pricing pricing)
		{
			return prices.TryGetValue(pricing.GetBasePrice(), out int price) ? price : (int?)null;
		}
	}

	public class Licensing : ElriNixService
	{
		public Licensing(ElriNixContext context) : base(context) { }

		/// <summary>Licence-server stand-in: it always refuses, so the reply lists no licence.</summary>
		public void GetUnmanagedProductLicensesAsync(string[] productIds, string objectName, string method)
		{
			Reply.Send(objectName, method, "[]");
		}
	}

	public class ElriNixPage : ElriNixService
	{
		static bool payNext;
		string productId, productName;
		int price;

		public ElriNixPage(ElriNixContext context) : base(context) { }

		/// <summary>For a test only: the next page shown answers a purchase of its product.</summary>
		public static void PayNextPage() { payNext = true; }

		public void SetConsumableProduct(string productId, string productName, string description, int price)
		{
			this.productId = productId;
			this.productName = productName;
			this.price = price;
		}

		/// <summary>Billing stand-in: the page is closed unpaid.</summary>
		public void ShowPageAsync(string objectName, string method)
		{
			string json = "{\"responseType\":\"Close\"}";
			if (payNext && productId != null)
			{
				var purchase = new JsonData();
				purchase["responseType"] = "PurchaseSucceeded";
				purchase["productId"] = productId;
				purchase["productName"] = productName;
				purchase["amount"] = price;
				purchase["transactionId"] = Guid.NewGuid().ToString();
				json = purchase.ToJson();
			}
			payNext = false;
			Reply.Send(objectName, method, json);
		}
	}
}
