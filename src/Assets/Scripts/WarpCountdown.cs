/*
 * Shows a whole-second countdown from 3 while Warp Drive mode waits to activate. The timer stops
 * on game over, and the text is blank otherwise.
 */
using UnityEngine;

public class WarpCountdown : MonoBehaviour {

	private float warpTimer;

	// Use this for initialization
	void Start () {
		warpTimer = 3f;
	}
	
	// Update is called once per frame
	void Update () {
		if(warpTimer < 0f){
			return;
		}
		
		if(!GameGlobal.gameOver){
			warpTimer -= Time.deltaTime;
		}
		
		if(GameGlobal.WarpDrive){
			if(!GameGlobal.warpActive && !GameGlobal.gameOver){
				// Truncating and then adding one shows 3 while the timer is above 2, and shows 1
				// in the last second: 0.3 shows 1.
				guiText.text = ((int)warpTimer+1).ToString();
			}
			else{
				guiText.text = string.Empty;
			}
		}
		else{
			guiText.text = string.Empty;
		}
		
		guiText.pixelOffset = new Vector2((Screen.width*-0.01f), (Screen.height*0.325f));
		
		guiText.fontSize = (int)(Screen.width*0.04f);
		
	}
}
