using UnityEngine;

public class FOVChanger : MonoBehaviour {
	public bool isCollided;

	// Use this for initialization
	void Start () {
		if(GameGlobal.thirdPerson) {
			transform.position = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z - 3f);
		}
	}

	// Update is called once per frame
	void Update () {
		if(isCollided == false) {
			// At currentSpeed 1 the view narrows from 60 to 40 degrees.
			camera.fieldOfView = 60f - 20f * GameGlobal.currentSpeed;
		}
	}
}
