/*
 * Drives the player vehicle. Each frame Update changes currentSpeed, either by steady acceleration
 * or, in warp-drive mode, by a ramp after a 3-second hold, and publishes it to
 * GameGlobal.currentSpeed. Tube pieces and pulses read that value to move along z. On a collision
 * the vehicle crashes: music and particles stop, and FOVChanger, ScorePosition and GameGlobal are
 * flagged as game over. The first collision also starts showScore, which saves a new high score
 * and after 1.5 seconds turns on the score board placement in Update. The crash state is copied
 * onto the controller found by the PlayerNew tag.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	public bool showFinalScore;
	public listOfSongs m_listOfSongs;
	public FOVChanger m_FOVChanger;
	public ScorePosition m_scorePosition;
	public TubeController m_tubeController;
	public menuGUI m_MenuGUI;
	public GameObject particles;
	/// <summary>
	/// World speed per frame. Pulse and TubeController multiply it by Time.deltaTime and fixed
	/// factors to move objects along z.
	/// </summary>
	public float currentSpeed;
	public float speedIncrementOffset;
	public float startingSpeed;
	public bool stop;
	public int targetFrameRate;
	public AudioClip crash;
	public GameObject currentScore;
	public GameObject highScore;
	public GameObject scoreBoard;
	public GameObject mainCamera;
	private bool collided;
	public GameObject explosionPrefab;
	public bool explosionActive;
	public PlayerController m_playerControllerNew;
	
	float timerWarpDrive;
	/// <summary>
	/// Set on the first hit, so later collisions do not restart showScore or count another failure.
	/// </summary>
	private bool crashBool;

	void  Start (){
		startingSpeed = GameGlobal.playerSpeed;
		speedIncrementOffset = GameGlobal.playerAccel;
		Application.targetFrameRate = targetFrameRate;
		currentSpeed = startingSpeed;
		// Needs an object tagged PlayerNew that has a PlayerController. FindGameObjectWithTag
		// returns null when there is none, and GetComponent would then throw.
		m_playerControllerNew = GameObject.FindGameObjectWithTag("PlayerNew").GetComponent<PlayerController>();
		crashBool = false;
		
	}

	void  Update (){
			
			if(collided == false)
			{
				// Compares the rotation quaternion's raw y component, so the loop animation
				// replays only while that component is exactly zero.
				if(transform.rotation.y == 0f)
				{
				animation.Play("drive-loop");
				}
			}
			// Wakes a sleeping rigidbody every frame, so physics keeps it active and collisions
			// can still be reported.
			if(rigidbody.IsSleeping()) {
					rigidbody.WakeUp();
			}
			
		if(GameGlobal.WarpDrive == false) {
			currentSpeed += speedIncrementOffset*Time.deltaTime;
		}
		else {
			
			if(GameGlobal.gameOver == false) {
				timerWarpDrive += Time.deltaTime;
			}
			// Warp drive holds speed for the first 3 seconds of unfinished play and then ramps it
			// until it passes -1.8. For example, with a start of -1.0 and an offset of -0.2, the
			// ramp takes about 4 more seconds. Below -1.8, speed keeps drifting by only -0.005 per
			// second.
			if(timerWarpDrive >= 3f && currentSpeed > -1.8) {
				currentSpeed += speedIncrementOffset*Time.deltaTime;
				GameGlobal.warpActive = true;
			}
			if(currentSpeed < -1.8) {
				currentSpeed += -0.005f*Time.deltaTime;
				
			}
			
			
		}
		
		GameGlobal.currentSpeed = currentSpeed;
		
		if(showFinalScore){
			// Keeps the score board at a fixed offset from the camera on every frame once
			// showScore has set showFinalScore.
			scoreBoard.transform.position = new Vector3(mainCamera.transform.position.x-0.68f,mainCamera.transform.position.y - 0.6f,mainCamera.transform.position.z + 2f);
			highScore.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("highScore").ToString();
			currentScore.GetComponent<TextMesh>().text = m_scorePosition.finalScore.ToString();
		}

	}
	
	void OnCollisionEnter(Collision collision) {
		collided = true;
		
		animation.Play("crash");
		if(explosionActive == true) {Explode();}
		
		stop = true;
		
		rigidbody.useGravity = true;


		Debug.Log("hit something");
		m_listOfSongs.gameObject.GetComponent<AudioSource>().enabled = false;
		
		m_FOVChanger.isCollided = true;
		m_scorePosition.gameOver = true;
		Destroy(particles.gameObject);
		GameGlobal.warpActive=false;
		if(m_MenuGUI.soundOn)audio.PlayOneShot(crash);
		
		// Everything above runs on every collision; only this block is limited to the first one.
		if(crashBool == false) {
			crashBool = true;
			StartCoroutine(showScore());
			Debug.Log("Crash");
			GameGlobal.gameOver = true;
		}

	
		// Mirrors the crash onto the PlayerNew controller, but sets its gravity off while this
		// body's gravity was turned on.
		m_playerControllerNew.animation.Play("crash");
		m_playerControllerNew.collided = true;
		m_playerControllerNew.stop = true;
		m_playerControllerNew.rigidbody.useGravity = false;
	
	
	}
	
	void  Explode (){
	Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		explosionActive = false;
	}
	
	public IEnumerator showScore(){
		// The high score is saved at once, before the delay. finalScore no longer grows because
		// ScorePosition.gameOver was set earlier in this handler.
		int highScore = PlayerPrefs.GetInt("highScore");
					if(m_scorePosition.finalScore > highScore) {
						PlayerPrefs.SetInt("highScore",m_scorePosition.finalScore);
						
					}

		
		// After 1.5 seconds the board is shown, failCounter is incremented and the final score is
		// copied to GameGlobal.
		yield return new WaitForSeconds(1.5f);	
		showFinalScore = true;
		GameGlobal.failCounter++;
		GameGlobal.finalScore = m_scorePosition.finalScore;
		


		}
}
