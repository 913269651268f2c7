/*
 * Rotates the object by the inspector amounts on every frame that input is held. A press on the
 * right half of the screen turns right and one on the left half turns left. The arrow keys count
 * only when no mouse press is held.
 */
using UnityEngine;

public class basePipe : MonoBehaviour {
	
	public Vector3 rotateLeftAmount;
	public Vector3 rotateRightAmount;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButton (0)){
			if(Input.mousePosition.x >= Screen.width * 0.5f){
				RotateRight();
			}
			else if(Input.mousePosition.x < Screen.width * 0.5f){
				RotateLeft();
			}
			else{
				Debug.Log ("mouse input error");
			}
		}
		else if(Input.GetKey(KeyCode.LeftArrow)){
			RotateLeft();
		}
		else if(Input.GetKey(KeyCode.RightArrow)){
			RotateRight();
		}
	}
	
	void RotateLeft () {	
		transform.Rotate(rotateLeftAmount);
	}
	
	void RotateRight () {
		transform.Rotate(rotateRightAmount);
	}

}
