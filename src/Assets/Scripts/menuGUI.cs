/*
 * Draws the in-game overlay buttons with immediate-mode GUI: left and right buttons while the game
 * is not over, plus a pause/play toggle and a sound toggle. Start sizes all of them as fractions
 * of the screen. Pausing freezes time, silences this object's audio, swaps the button image, moves
 * the paused text in front of the camera and sets GameGlobal.gamePaused. Resuming reverses these
 * but restores volume only when sound is on.
 */
using UnityEngine;

public class menuGUI : MonoBehaviour {
	
	//pause
	public float xOffset;
	public float yOffset;
	public float width;
	public float height;
	
	public Texture pauseFinalTexture;
	public Texture pauseTexture;
	public Texture playTexture;
	
	private Rect finalRect;
	
	private bool pausePopUp;
	//end pause
	
	//sound
	
	public float muteXOffset;
	public float muteYOffset;
	public float muteWidth;
	public float muteHeight;
	
	public Texture soundTexture;
	public Texture muteTexture;
	
	private Texture finalSoundTexture;
	
	private Rect muteFinalRect;
	
	public bool soundOn = true;
	//end sound
	
	
	
	public Texture leftTexture;
	public Texture rightTexture;
	
	public Rect leftRect;
	public Rect rightRect;
	
	
	public GameObject pausedText;
	public GameObject mainCamera;
	
	// Use this for initialization
	void Start () {
		
		//pause
		pauseFinalTexture = pauseTexture;
		
		finalSoundTexture = soundTexture;
		
		// Inspector offsets and sizes are screen fractions: xOffset 0.9 on a 1000-pixel-wide
		// screen puts the button at x 900. The rects are fixed in Start, so a later resolution
		// change does not move them.
		finalRect = new Rect(xOffset * Screen.width, yOffset * Screen.height, width * Screen.width, height * Screen.height);
		
		muteFinalRect = new Rect(muteXOffset * Screen.width, muteYOffset * Screen.height, muteWidth * Screen.width, muteHeight * Screen.height);
		
		leftRect = new Rect(0.02f * Screen.width, 0.98f*Screen.height - 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height);
		// At width 1000, the right button spans x 870 to 1070. Both buttons end 2% above the
		// bottom of the screen.
		rightRect = new Rect(0.98f * Screen.width - 0.11f*Screen.width, 0.98f*Screen.height - 0.2f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height);
		
		Debug.Log ("Left Texture: " + leftTexture);
		
		// The scene starts unpaused even if the previous scene left time frozen.
		Time.timeScale = 1f;
		
		audio.volume = 1;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		if(!GameGlobal.gameOver){
			if(GUI.Button(leftRect, leftTexture, GUIStyle.none)){
			
			}
			if(GUI.Button(rightRect, rightTexture, GUIStyle.none)){
			
			}
		}
		
		if(GUI.Button(finalRect, pauseFinalTexture, GUIStyle.none)){
			if(!pausePopUp && !GameGlobal.gameOver){
				
				// A wider field of view pulls the paused text closer. 60 degrees gives 0.06 and
				// places it 1.94 ahead of the camera in z. 80 gives 0.08, which becomes 0.48 and
				// places it 1.52 ahead.
				float fov20 = mainCamera.camera.fieldOfView/1000f;
				if(fov20 >= 0.08f){
					fov20 = fov20*6;
				}
				Debug.Log ("FOV: " + fov20);
				
				pausedText.transform.position =  new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y + 0.3f, mainCamera.transform.position.z+2 - fov20);
				
				pausePopUp = true;
				Time.timeScale = 0;
				audio.volume = 0;
				pauseFinalTexture = playTexture;
				GameGlobal.gamePaused = true;
				
			}
			
			else if(pausePopUp && soundOn){
				pausePopUp = false;
				Time.timeScale = 1;
				audio.volume = 1;
				pauseFinalTexture = pauseTexture;
				// Parks the text 40 units behind the camera position in z.
				pausedText.transform.position =  new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y + 0.2f, mainCamera.transform.position.z - 40f);
				GameGlobal.gamePaused = false;
			}
			
			else{
				pausePopUp = false;
				Time.timeScale = 1;
				audio.volume = 0;
				pauseFinalTexture = pauseTexture;
				pausedText.transform.position =  new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y + 0.2f, mainCamera.transform.position.z - 40f);
				GameGlobal.gamePaused = false;
			}
		}
		//sound popup
		
		
		
		if(GUI.Button(muteFinalRect, finalSoundTexture, GUIStyle.none)){
			if(!soundOn){
				soundOn = true;
				// Unmuting while paused leaves the volume at zero. Resuming later restores it
				// because soundOn is now true.
				if(!pausePopUp){
					audio.volume = 1;
				}
				finalSoundTexture = soundTexture;
			}
			else if(soundOn){
				soundOn = false;
				audio.volume = 0;
				finalSoundTexture = muteTexture;
			}
		}
		
		
		//end sound
	}
}
