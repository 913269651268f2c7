using UnityEngine;

public class startScore : MonoBehaviour {
	
	private int highScore;
	
	// Use this for initialization
	void Start () {
		// GetInt returns 0 when no highScore has been saved yet.
		highScore = PlayerPrefs.GetInt("highScore");
	}
	
	// Update is called once per frame
	void Update () {
		
		gameObject.GetComponent<TextMesh>().text = highScore.ToString();
	}
}
