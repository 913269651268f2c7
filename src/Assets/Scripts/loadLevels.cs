/*
 * Handles taps on 3D menu buttons by casting a ray from the main camera through the pointer. On
 * press, a mode, Retry, Menu or More Games button grows by 20% and a pending flag records its
 * action. Mode buttons also write speed, acceleration and mode flags into GameGlobal. On release,
 * if the ray still hits a collider, the pending action loads the game or menu scene or opens the
 * more-games link, and the button's scale is restored. Internal-ad, OK, camera-toggle and Facebook
 * buttons act at once on press.
 */
using UnityEngine;

public class loadLevels : MonoBehaviour {
	
	/// <summary>
	/// Kept from press to release so the enlarged button can be restored. Only the latest pressed
	/// button is held.
	/// </summary>
	private GameObject buttonHit;
	private Ray ray;
	public GameObject CameraText;
	
	private Vector3 newScale;
	/// <summary>
	/// Scale before the 20% enlargement, put back on release.
	/// </summary>
	private Vector3 originalScale;
	
	/// <summary>
	/// Pending actions set on press and used on release. buttonPushed loads the game scene,
	/// buttonPushedMenu loads the menu scene, and buttonPushedMoreGames opens the more-games link.
	/// </summary>
	private bool buttonPushed = false;
	private bool buttonPushedMenu = false;
	
	private bool buttonPushedMoreGames = false;
	
	// Use this for initialization
	void Start () {
		// Requests an interstitial up front so it is ready when a game starts with failCounter at
		// its maximum.
		AdmobAd.Instance().LoadInterstitialAd(true);
	
		if(CameraText!=null){
			if(GameGlobal.thirdPerson){
				CameraText.GetComponent<TextMesh>().text = "Third Person";
			}
			else{
				CameraText.GetComponent<TextMesh>().text = "First Person";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// The ray is rebuilt every frame, so the release checks below test where the pointer is
		// now.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit hit;
		
		if (Input.GetMouseButtonDown (0)){
			
			//Mouse or single finger touch
			if(Input.touchCount == 0 || Input.touchCount == 1){
				if(Physics.Raycast(ray, out hit)){
					buttonHit = hit.collider.gameObject;
					
					if(buttonHit.tag == "NormalMode"){
						
						originalScale = buttonHit.transform.localScale;
						
						// A scale of (1,1,1) becomes (1.2,1.2,1.2) until release.
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
	
						buttonPushed = true;
						
						// Normal mode uses speed -0.6 and acceleration -0.005. Hyper uses -0.8 and
						// -0.01, and Warp Drive uses -0.6 and -0.75.
						GameGlobal.playerSpeed = -0.6f;
						GameGlobal.playerAccel = -0.005f;
						GameGlobal.HyperMode = false;
						GameGlobal.WarpDrive = false;
						
						// Filling failCounter to its maximum makes the release handler show an
						// interstitial and reset the counter to zero when this mode starts.
						GameGlobal.failCounter = GameGlobal.maxFailCount;
	
					}
					else if(buttonHit.tag == "HyperMode"){
						
						originalScale = buttonHit.transform.localScale;
						
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
						
						buttonPushed = true;
						
						GameGlobal.playerSpeed = -0.8f;
						GameGlobal.playerAccel = -0.01f;
						GameGlobal.HyperMode = true;
						GameGlobal.WarpDrive = false;
						
						GameGlobal.failCounter = GameGlobal.maxFailCount;
						
					}
					else if(buttonHit.tag == "WarpDrive"){
						
						originalScale = buttonHit.transform.localScale;
						
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
						
						buttonPushed = true;
						
						GameGlobal.playerSpeed = -0.6f;
						GameGlobal.playerAccel = -0.75f;
						GameGlobal.HyperMode = false;
						GameGlobal.WarpDrive = true;
						
						GameGlobal.failCounter = GameGlobal.maxFailCount;
						
					}
					else if(buttonHit.tag == "Retry"){
						
						originalScale = buttonHit.transform.localScale;
						
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
						
						buttonPushed = true;
						
						// Retry keeps the current mode settings. It only clears the game-over and
						// warp state before the game scene reloads.
						GameGlobal.gameOver = false;
						GameGlobal.warpActive = false;
						
					}
					
					else if(buttonHit.tag == "Menu"){
					
						originalScale = buttonHit.transform.localScale;
						
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
						
						buttonPushedMenu = true;
						
						GameGlobal.gameOver = false;
						GameGlobal.gamePaused = false;
						
						// Restores normal time, because menuGUI sets the time scale to zero while
						// paused.
						Time.timeScale = 1f;
					}
					
					else if(buttonHit.tag == "MoreGames_MainMenu"){
						
						originalScale = buttonHit.transform.localScale;
						
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
						
						buttonPushedMoreGames = true;
						
						//Analytics
						Analytics.gua.sendEventHit("More Games", "ButtonClicked", "Main Menu",-1);
						
					}
					else if(buttonHit.tag == "MoreGames_Pause"){
						
						originalScale = buttonHit.transform.localScale;
						
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
						
						buttonPushedMoreGames = true;
						
						//Analytics
						Analytics.gua.sendEventHit("More Games", "ButtonClicked", "Pause", -1);
						
					}
					else if(buttonHit.tag == "MoreGames_GameOver"){
						
						originalScale = buttonHit.transform.localScale;
						
						newScale = new Vector3(buttonHit.transform.localScale.x * 1.2f,  buttonHit.transform.localScale.y *  1.2f, buttonHit.transform.localScale.z *  1.2f);
						buttonHit.transform.localScale = newScale;
						
						buttonPushedMoreGames = true;
						
						//Analytics
						Analytics.gua.sendEventHit("More Games", "ButtonClicked", "Game Over",-1);
						
					}
					else if(buttonHit.tag == "IAS_MainMenu"){
						
						// With no loaded internal ad, the button opens the more-games link and
						// sends no analytics event.
						if(IAS.Instance.LoadedAdInfo != null){
							Application.OpenURL( IAS.Instance.LoadedAdInfo.AdUrl );
		
							//Analytics
							Analytics.gua.sendEventHit("Internal Advertisements", "AdClicked", IAS.Instance.LoadedAdInfo.AdUrl.ToString() + " - Main Menu",-1);
						}
						else{
							Application.OpenURL( GameGlobal.moreGamesURL );
						}
						
					}
					else if(buttonHit.tag == "IAS_Pause"){
						if(IAS.Instance.LoadedAdInfo != null){
							Application.OpenURL( IAS.Instance.LoadedAdInfo.AdUrl );
		
							//Analytics
							Analytics.gua.sendEventHit("Internal Advertisements", "AdClicked", IAS.Instance.LoadedAdInfo.AdUrl.ToString() + " - Pause",-1);
						}
						else{
							Application.OpenURL( GameGlobal.moreGamesURL );
						}
					}
					else if(buttonHit.tag == "IAS_GameOver"){
						if(IAS.Instance.LoadedAdInfo != null){
							Application.OpenURL( IAS.Instance.LoadedAdInfo.AdUrl );
		
							//Analytics
							Analytics.gua.sendEventHit("Internal Advertisements", "AdClicked", IAS.Instance.LoadedAdInfo.AdUrl.ToString() + " - Game Over",-1);
						}
						else{
							Application.OpenURL( GameGlobal.moreGamesURL );
						}
					}
					
					// These are separate ifs rather than part of the chain above, but any tag
					// matches at most one check.
					if(buttonHit.tag == "OK"){
						
						GameGlobal.removeWarning = true;
						
					}
					
					if(buttonHit.tag == "CameraToggle"){
						
						// The choice is stored in GameGlobal, so it carries into the game scene,
						// and the label is rewritten to match.
						GameGlobal.thirdPerson = !GameGlobal.thirdPerson;
						
						if(GameGlobal.thirdPerson){
							CameraText.GetComponent<TextMesh>().text = "Third Person";
						}
						else{
							CameraText.GetComponent<TextMesh>().text = "First Person";
						}
						
					}
					
					
					if(buttonHit.tag == "Facebook"){
						FacebookManager.Instance.ShareOnFB();
						Debug.Log ("SHARING");
					}
					
				}
			}
		}
		
		// On release over any collider, the game scene loads and the button is restored. After a
		// mode button the ad condition below always holds, while after Retry it depends on
		// failCounter's current value.
		if(Input.GetMouseButtonUp(0) && buttonPushed == true){
			if(Physics.Raycast(ray, out hit)){
				Application.LoadLevel("InGameScene");
				buttonHit.transform.localScale = originalScale;
				buttonPushed = false;
				
				if(GameGlobal.failCounter >= GameGlobal.maxFailCount){
					AdmobAd.Instance().ShowInterstitialAd();
					GameGlobal.failCounter = 0;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && buttonPushedMenu == true){
			if(Physics.Raycast(ray, out hit)){
				Application.LoadLevel("MenuScene");
				buttonHit.transform.localScale = originalScale;
				buttonPushedMenu = false;
			}
		}
		
		// Here the raycast is part of the condition, so a release that misses falls through to the
		// else-if below.
		if(Input.GetMouseButtonUp(0) && buttonPushedMoreGames == true && Physics.Raycast(ray, out hit)){
			Application.OpenURL(GameGlobal.moreGamesURL);
			buttonHit.transform.localScale = originalScale;
			buttonPushedMoreGames = false;
		}
		
		else if(Input.GetMouseButtonUp(0) && buttonPushed == true){
			buttonHit.transform.localScale = originalScale;
			buttonPushed = false;
		}
	}
}
