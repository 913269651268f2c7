/*
 * Shares the player's final score to a Facebook feed. Awake publishes the component as the static
 * Instance, which lets loadLevels call ShareOnFB when a Facebook-tagged button is pressed, and
 * Start begins SDK initialization. ShareOnFB posts at once when the user is logged in. Otherwise
 * it asks for publish permission, and AuthCallback posts after a successful login. feedPosted
 * sends an analytics event only when the reply is neither an error nor cancelled.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

public class FacebookManager : MonoBehaviour {
	/// <summary>
	/// Awake sets this, so the most recently awakened manager is the one other scripts reach.
	/// </summary>
	private static FacebookManager instance;
	public static FacebookManager Instance {
		get {
			return instance;
		}
	}
	
	//State var to detect whether the library has been initialized
	private bool b_Init = false;
	
	private static bool instanceFound = false;
	
	
	void Awake(){
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		FB.Init( new Facebook.InitDelegate(OnInitComplete), null, null);
	}
	
	void OnInitComplete(){
		Debug.Log ("FB COMPLETE");
		
		b_Init = true;
	}
	
	public void ShareOnFB(){
		if(FB.IsLoggedIn){
			CreateAndPostFB();
		}
		else{
			FB.Login("publish_actions", AuthCallback);
		}
	}
	
	/// <summary>
	/// An error result returns silently. With no error, the current login state, not the result,
	/// decides whether to post.
	/// </summary>
	void AuthCallback (FBResult result) {
		if (result.Error != null)
		{
			return;
		}
		
		if (FB.IsLoggedIn) {
			CreateAndPostFB();
		}
		else{
			Debug.Log ("User cancelled login or login failed");
		}
	}
	
	/// <summary>
	/// Warp Drive is checked last, so it wins when both flags are set: HyperMode and WarpDrive both
	/// true gives "Warp Drive Mode".
	/// </summary>
	void CreateAndPostFB(){
		string theMode = "Normal Mode";
		if(GameGlobal.HyperMode){
			theMode = "Hyper Mode";
		}
		if(GameGlobal.WarpDrive){
			theMode = "Warp Drive Mode";
		}
		FB.Feed(
			FB.UserId,
			"https://play.google.com/store/apps/details?id=com.TorvaTo.LiteBike",
			"LiteBike",
			"I've scored " + GameGlobal.finalScore + " points in LiteBike playing on " + theMode + "! Think you can beat my score?",
			"Download LiteBike on your smartphone!",
			"http://alpha.staging.samplearcade.example/games/38531/LBIcon512.png",
			string.Empty,
			"More games from samplearcade.example",
			GameGlobal.moreGamesURL,
			string.Empty,
			null,
			feedPosted
		);
	}
	
	void feedPosted(FBResult result){
		
		bool postSuccessful = true;
		// A reply that is not a JSON object gives null here, and that alone does not count as a
		// failure.
		var json_response = Json.Deserialize(result.Text) as Dictionary<string,object>;

		if (json_response != null && json_response.ContainsKey("cancelled")){
			postSuccessful = false;
		}
		
		if (result.Error != null){
			postSuccessful = false;
		}
		
		if(postSuccessful){
			Analytics.gua.sendEventHit("Facebook", "Post Shared", "Game Over Screen", -1);
		}
		
	}
}
