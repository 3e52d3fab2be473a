// Stand-in for the ElriNix payment SDK's page responses: the JSON a payment page answers, read
// with LitJson.
using LitJson;

namespace ElriNix.Android.SDK.Unity.Response
{
	public class Response
	{
		public string responseType;

		/// <summary>The response the JSON describes, or null for anything else.</summary>
		public static Response GetInstance(string json)
		{
			JsonData data;
			try { data = JsonMapper.ToObject(json); }
			catch (JsonException) { return null; }
			if (!data.IsObject || !data.ContainsKey("responseType")) return null;
			string type = data["responseType"].ToString();
			if (type == "Close") return new CloseResponse { responseType = type };
			if (type != "PurchaseSucceeded") return null;
			return new PurchaseSucceededResponse
			{
				responseType = type,
				productId = data["productId"].ToString(),
				productName = data["productName"].ToString(),
				amount = (int)data["amount"],
				transactionId = data["transactionId"].ToString(),
			};
		}
	}

	public class CloseResponse : Response { }

	public class PurchaseSucceededResponse : Response
	{
		public string productId;
		public string productName;
		public int amount;
		public string transactionId;
	}
}
