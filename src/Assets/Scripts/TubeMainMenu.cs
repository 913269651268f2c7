/*
 * Animates a main-menu pipe segment. Each frame it applies the current emission color, then blends
 * the color pair chosen by GameGlobal.colorStage by GameGlobal.colorTimer. A stage outside 0 to 5
 * leaves the color unchanged. It also slides the segment toward negative x and wraps it back.
 */
using UnityEngine;

public class TubeMainMenu : MonoBehaviour {
	//changecolor
	public Color pipeColor = Color.blue;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The color applied here was computed on the previous frame, so the display lags the blend
		// by one frame.
		renderer.material.SetColor("_Emission",pipeColor);
		
		if(GameGlobal.colorStage == 0){
			pipeColor = Color.Lerp(Color.blue, Color.cyan, GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 1){
			pipeColor = Color.Lerp(Color.cyan, Color.green, GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 2){
			pipeColor = Color.Lerp(Color.green, Color.yellow, GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 3){
			pipeColor = Color.Lerp(Color.yellow, Color.red, GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 4){
			pipeColor = Color.Lerp(Color.red, Color.magenta, GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 5){
			pipeColor = Color.Lerp(Color.magenta, Color.blue, GameGlobal.colorTimer);
		}
		
		
		//beginning pipe stuffs here
		float xPos = transform.position.x;
		
		xPos -= 3f * Time.deltaTime;
		
		transform.position = new Vector3(xPos, transform.position.y, transform.position.z);
		
		// At 3 units per second, the segment goes from x 40 to -59.75 in about 33 seconds, then
		// jumps back to 40.
		if(transform.position.x < -59.75f){
			transform.position = new Vector3(40f, transform.position.y, transform.position.z); 
		}
	}
	
}
