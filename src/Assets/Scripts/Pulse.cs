/*
 * Runs a fading pulse down the tube. While its material alpha is above zero, each frame lowers the
 * alpha, moves the object along z by currentSpeed times 250 per second and copies
 * GameGlobal.tubeRotation. Every 2 seconds createPulse puts it back at z 280 with full alpha. It
 * also derives pipeColor from GameGlobal.colorStage and colorTimer the same way TubeController
 * does.
 */
using UnityEngine;

public class Pulse : MonoBehaviour {
public PlayerController m_playerController;
	float pulseTimer;
  public Color pipeColor = Color.blue;
	// Use this for initialization
	void Start () {
	// Requires an object tagged Player that has a PlayerController.
	m_playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(GameGlobal.colorStage == 0) {
			pipeColor = Color.Lerp(Color.blue,Color.cyan,GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 1) {
			pipeColor = Color.Lerp(Color.cyan,Color.green,GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 2) {
			pipeColor = Color.Lerp(Color.green,Color.yellow,GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 3) {
				pipeColor = Color.Lerp(Color.yellow,Color.red,GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 4) {
				pipeColor = Color.Lerp(Color.red,Color.magenta,GameGlobal.colorTimer);
		}
		else if(GameGlobal.colorStage == 5) {
			pipeColor = Color.Lerp(Color.magenta,Color.blue,GameGlobal.colorTimer);
		}
		
		if(m_playerController.stop == true){
			GetComponent<TubeControllerNew>().enabled = false;
		}
		if(renderer.material.color.a>0f){
		float zPos = transform.position.z;
		Color pcolour = renderer.material.color;
		// Alpha drops by a quarter per second, so a full fade takes 4 seconds; a 0.016-second
		// frame takes off 0.004.
		pcolour.a -= 1f*Time.deltaTime/4f;
		renderer.material.color = pcolour;
		zPos += m_playerController.currentSpeed*Time.deltaTime*50f*5f;
		transform.position = new Vector3(transform.position.x,transform.position.y,zPos);
		
		transform.rotation = GameGlobal.tubeRotation;
		}
		
		pulseTimer += Time.deltaTime;
		// The 2-second period is half the fade time, so each pulse is reset while still at about
		// 0.5 alpha.
		if(pulseTimer >= 2f){
			pulseTimer = 0f;
			createPulse();
		}
	}
	
	public void createPulse () {
	// Only z is reset; x, y and rotation keep their current values.
	transform.position = new Vector3(transform.position.x,transform.position.y,280f);
	Color plcolour = renderer.material.color;
	plcolour.a = 1f;
	renderer.material.color = plcolour;
	}
}
