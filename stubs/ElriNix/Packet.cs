// Stand-in for the ElriNix payment SDK's packets: how a native answer reaches the game, by
// object and method name, with its JSON.
using UnityEngine;

namespace ElriNix.Android.SDK.Unity.Packet
{
	public static class Reply
	{
		public static void Send(string objectName, string method, string json)
		{
			GameObject.Find(objectName).SendMessage(method, json);
		}
	}
}
