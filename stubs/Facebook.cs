// Stand-in for the Facebook SDK for Unity (FB, FBResult, Facebook.MiniJSON), only what FacebookManager calls.
// There is no Facebook here: Login signs the player in at once, and Feed prints the post and answers as a
// posted feed would.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Facebook {
	public delegate void InitDelegate ();
	public delegate void FacebookDelegate (FBResult result);
}

namespace Facebook.MiniJSON {
	public static class Json {
		public static object Deserialize (string json) {
			return JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
		}
	}
}

public class FBResult {
	public string Error;
	public string Text;
}

public static class FB {
	public static bool IsLoggedIn;
	public static string UserId;

	public static void Init (Facebook.InitDelegate onInitComplete, Facebook.InitDelegate onHideUnity, string authResponse) {
		onInitComplete();
	}

	/// <summary>
	/// Signs in at once, without the SDK's login dialog or any chance to refuse.
	/// </summary>
	public static void Login (string scope, Facebook.FacebookDelegate callback) {
		IsLoggedIn = true;
		UserId = "player";
		Console.WriteLine("Facebook: signed in, scope " + scope);
		callback(new FBResult { Text = JsonConvert.SerializeObject(new { user_id = UserId }) });
	}

	public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, Facebook.FacebookDelegate callback) {
		Console.WriteLine("Facebook post by " + toId + ": " + linkName + " - " + linkCaption + " " + link);
		callback(new FBResult { Text = JsonConvert.SerializeObject(new { id = toId + "_1" }) });
	}
}
