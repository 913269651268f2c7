using UnityEngine;

public class WarpText : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(GameGlobal.WarpDrive){
			if(!GameGlobal.warpActive && !GameGlobal.gameOver){
				guiText.text = "Get Ready to Warp";
			}
			else{
				guiText.text = string.Empty;
			}
		}
		else{
			guiText.text = string.Empty;
		}
		
		// Scaled to the screen: at 800 by 480 the offset is -200, 192 and the font size is 32.
		guiText.pixelOffset = new Vector2((Screen.width*-0.25f), (Screen.height*0.4f));
		
		guiText.fontSize = (int)(Screen.width*0.04f);
	}
}
