/*
 * Accumulates a time-based score at 30, 60 or 120 points per second depending on the game mode.
 * Each frame it shows the score in a GUIText whose position and font size are derived from the
 * screen size.
 */
using UnityEngine;

public class ScorePosition : MonoBehaviour {
	
	public int scoreIncrement;
	public bool gameOver;
	private float score;
	public int finalScore;
	// Use this for initialization
	void  Start (){
		score = 0;
		
		// HyperMode takes precedence when both mode flags are set.
		if(GameGlobal.HyperMode == true){scoreIncrement = 60;}
		else if(GameGlobal.WarpDrive == true){scoreIncrement = 120;}
		else{scoreIncrement = 30;}
	}
	
	// Update is called once per frame
	void  Update (){
			// The cast truncates the score: at 30 per second, 1.99 seconds gives 59.
			finalScore = (int)score;
		
		if(gameOver == false) {
			score += scoreIncrement * Time.deltaTime;
			finalScore = (int)score;
			
		}
		GetComponent<GUIText>().text = finalScore.ToString();
		
		GetComponent<GUIText>().pixelOffset = new Vector2((Screen.width*0.28f),(Screen.height*0.5f));
		GetComponent<GUIText>().fontSize = (int)(Screen.width*0.04f);
	}
}
