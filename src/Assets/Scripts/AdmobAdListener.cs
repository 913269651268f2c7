/*
 * Subscribes logging and scene-changing handlers to the static ad events on AdmobAdAgent while
 * this component is enabled, and removes them when it is disabled. Awake first passes the static
 * _instanceFound flag and this GameObject to AdmobAdAgent.RetainGameObject and then calls
 * AdmobAd.Instance(), so this work is done before OnEnable attaches any handler. Most handlers
 * only log, and only when debug is true. The interstitial present, dismiss and leave handlers also
 * send an analytics event hit or load the InGameScene scene.
 */
using UnityEngine;
public class AdmobAdListener : MonoBehaviour
{
	/// <summary>
	/// Gates only the Debug.Log calls below; the analytics hits and scene loads run whatever its
	/// value.
	/// </summary>
	public bool debug = true;
	
	/// <summary>
	/// Static, so one value is shared by every instance of this component; it is passed by ref, so
	/// RetainGameObject can read and change it.
	/// </summary>
	static bool _instanceFound = false;	
	
	void Awake()
	{		
		//// Workaround to allow our SendMessage() calls to work
		AdmobAdAgent.RetainGameObject(ref _instanceFound, gameObject);
		
		// Init agent.
		AdmobAd.Instance();
	}
	
	/// <summary>
	/// These are static events, so each += here must be matched by a -= in OnDisable, or the events
	/// keep referencing this listener after it is disabled or destroyed.
	/// </summary>
	void OnEnable()
	{
		// Regular Delegates
		AdmobAdAgent.OnReceiveAd 						+= OnReceiveAd; 						
		AdmobAdAgent.OnFailedToReceiveAd 				+= OnFailedToReceiveAd; 				
		AdmobAdAgent.OnPresentScreen 					+= OnPresentScreen; 					
		AdmobAdAgent.OnDismissScreen 					+= OnDismissScreen; 					
		AdmobAdAgent.OnLeaveApplication 				+= OnLeaveApplication; 		
		
		AdmobAdAgent.OnReceiveAdInterstitial			+= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial	+= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial		+= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial		+= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial		+= OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnAdShown							+= OnAdShown;
		AdmobAdAgent.OnAdHidden							+= OnAdHidden;
	}
	
	/// <summary>
	/// Removes exactly the handlers added in OnEnable; keep the two lists in step when adding or
	/// removing an event.
	/// </summary>
	void OnDisable()
	{
		AdmobAdAgent.OnReceiveAd 						-= OnReceiveAd; 						
		AdmobAdAgent.OnFailedToReceiveAd 				-= OnFailedToReceiveAd; 				
		AdmobAdAgent.OnPresentScreen 					-= OnPresentScreen; 					
		AdmobAdAgent.OnDismissScreen 					-= OnDismissScreen; 					
		AdmobAdAgent.OnLeaveApplication 				-= OnLeaveApplication; 
		
		AdmobAdAgent.OnReceiveAdInterstitial			-= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial	-= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial		-= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial		-= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial		-= OnLeaveApplicationInterstitial;
		AdmobAdAgent.OnAdShown							-= OnAdShown;
		AdmobAdAgent.OnAdHidden							-= OnAdHidden;
	}

	void OnReceiveAd() 
	{
		if(debug) Debug.Log(GetType().ToString() + " - OnReceiveAd() Fired.");
	}
	
	void OnFailedToReceiveAd(string err) 
	{
		if(debug) Debug.Log(GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
	}
	
	void OnPresentScreen() 
	{
		if(debug) Debug.Log(GetType().ToString() + " - OnPresentScreen() Fired.");
	}

	void OnDismissScreen() 
	{
		if(debug) Debug.Log(GetType().ToString() + " - OnDismissScreen() Fired.");
	}
	
	void OnLeaveApplication() 
	{
		if(debug) Debug.Log(GetType().ToString() + " - OnLeaveApplication() Fired.");
	}
	
	void OnReceiveAdInterstitial(){
		if(debug) Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
	}
	
	void OnFailedToReceiveAdInterstitial(string err){
		if(debug) Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
	}
	
	void OnPresentScreenInterstitial(){
		if(debug) Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
		// Records the shown interstitial with Application.loadedLevel, the index of the scene open
		// at that moment.
		Analytics.gua.sendEventHit("External Adverts", "AdShown", "Scene: " + Application.loadedLevel, -1);
	}

	void OnDismissScreenInterstitial(){
		if(debug) Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
		// Closing an interstitial always sends play to InGameScene, including when debug is false.
		Application.LoadLevel("InGameScene");
	}
	
	void OnLeaveApplicationInterstitial(){
		if(debug) Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
		// Leaving the app from an interstitial is treated as a click: the scene is reloaded to
		// InGameScene and a separate AdClicked hit is sent.
		Application.LoadLevel("InGameScene");
		Analytics.gua.sendEventHit("External Adverts", "AdClicked", "Scene: " + Application.loadedLevel, -1);
	}

	void OnAdShown(){
		if(debug) Debug.Log(GetType().ToString() + " - OnAdShown() Fired.");
	}

	void OnAdHidden(){
		if(debug) Debug.Log(GetType().ToString() + " - OnAdHidden() Fired.");
	}

}
