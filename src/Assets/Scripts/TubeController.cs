/*
 * Moves one tube piece toward the player and spawns the next one. Each frame the piece shifts
 * along z with currentSpeed. The first time it passes resetPoint, it instantiates a random prefab
 * and a pulse prefab further along z and marks itself so that it spawns only once. Every enabled
 * piece reads mouse or keyboard input and rotates itself around z. Each turn call also turns a
 * shared RotateDummy object by one ninth as much and publishes that object's rotation to
 * GameGlobal.tubeRotation. The PlayerNew model's yaw is eased toward ±10 degrees while turning and
 * back to 0 without input.
 */
using UnityEngine;

public class TubeController : MonoBehaviour {
	public PlayerController m_playerController;
	public Vector3 rotateLeftAmount;
	public Vector3 rotateRightAmount;
	public float turnSpeed = 8f;
	public float resetPoint;
	public Vector3 resetPos;
	public bool startedPiece;
	private float currentSpeed;
	private float difference;
	public bool newPieceIsPlaced;
	public GameObject[] prefabs;
	public GameObject tubePrefab;
	public Color pipeColor = Color.blue;
	private int counter;
	public PlayerController m_playerControllerNew;
	public float currPos;
	public float newPos;
	public float angle;
	public float startTime;
	public bool mouseTurning;
	public bool keyboardTurning;
	public bool leftAnim;
	public bool rightAnim;
	
	public GameObject rotateDummy;

	void Start () {
		m_playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		
		 m_playerControllerNew = GameObject.FindGameObjectWithTag("PlayerNew").GetComponent<PlayerController>();
		 rotateDummy = GameObject.FindGameObjectWithTag("RotateDummy");
		 
		// The int overload of Random.Range returns 0 to 19, so the start roll is 0 to 342 degrees
		// in 18-degree steps.
		float randomStart = Random.Range(0,20);
		randomStart *= 18;
		// Pieces marked startedPiece keep the rotation they were placed with.
		if (startedPiece == false) {
		
			transform.Rotate(new Vector3(0,0,randomStart));
		}
		
		if(GameGlobal.WarpDrive){
		rotateLeftAmount = new Vector3(0,0,450);
		rotateRightAmount = new Vector3(0,0,-450);
			
		}
		else{
		rotateLeftAmount = new Vector3(0,0,400);
		rotateRightAmount = new Vector3(0,0,-400);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Applies the color computed on the previous frame, because pipeColor is only updated
		// below.
		renderer.material.SetColor("_Emission", pipeColor);
		
		// colorStage picks one of six hue pairs and colorTimer is the blend factor, clamped to 0–1
		// by Color.Lerp. Stages outside 0–5 keep the last color.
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
		// Once the player stops, this piece disables itself. The rest of this frame still runs,
		// and the piece stops moving, turning and spawning from the next frame.
		if(m_playerController.stop == true){
			GetComponent<TubeController>().enabled = false;
		}
		
			// Any piece is destroyed past z -60. A startedPiece is destroyed as soon as it passes
			// resetPoint and never spawns. Other pieces spawn once and live on until -60.
			if(transform.position.z < -60f) {Destroy(this.gameObject);}
			if(transform.position.z < resetPoint){
				if(startedPiece){
					Destroy(this.gameObject);
				}
				
				else if(newPieceIsPlaced == false) {
				
				resetPos = transform.position;
				newRandomPiece();
				}
			}
	
		float zPos = transform.position.z;
		
		// At currentSpeed -1 and 60 fps, the piece moves about -0.83 units per frame, or 50 units
		// per second.
		zPos += m_playerController.currentSpeed*Time.deltaTime*50f;
		transform.position = new Vector3(transform.position.x,transform.position.y,zPos);
		

		// Clears the Player model's tilt each frame; RotateLeft or RotateRight sets it again to
		// ±10 if a turn runs.
		m_playerController.transform.localEulerAngles = new Vector3(0,0,0);
		
		 if (Input.GetMouseButton (0)) {
			// The screen is split at half its width. Clicks in the top 20% of the screen are
			// ignored because mouse y counts up from the bottom.
			if(Input.mousePosition.x >= Screen.width*0.5f) {
				if(Input.mousePosition.y <= Screen.height*0.8f) {
					RotateRight ();
					counter ++;
				}
			}
			if(Input.mousePosition.x < Screen.width*0.5f) {
				if(Input.mousePosition.y <= Screen.height*0.8f) {
					RotateLeft ();
					counter ++;
				}
			}
			mouseTurning = true;
		}
		else{
			mouseTurning = false;
		}
		if (Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A)) {
				RotateLeft ();
				counter ++;
			keyboardTurning = true;
			}
			else if (Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D)) {
				RotateRight ();
				counter ++;
			keyboardTurning = true;
			}
		
			else {
			keyboardTurning = false;
			}
			// counter is cleared every frame, so this only triggers when a mouse turn and a
			// keyboard turn both ran in the same frame.
			if(counter >= 2) {
				m_playerController.transform.localEulerAngles = new Vector3(0,0,0);
				m_playerControllerNew.transform.localEulerAngles = new Vector3(0,0,0);
			
				}
			counter = 0;
			
	
	// With no input the target yaw returns to 0, and both turn animations are re-armed.
	if(mouseTurning == false && keyboardTurning == false){
	newPos = 0;
	leftAnim = true;
	rightAnim = true;
	}
	// Steps the model's yaw toward newPos at turnSpeed degrees per second; with turnSpeed 8,
	// reaching 10 degrees takes 1.25 seconds.
	angle = Mathf.MoveTowardsAngle(m_playerControllerNew.transform.eulerAngles.y, newPos, turnSpeed * Time.deltaTime);
	
	m_playerControllerNew.transform.eulerAngles = new Vector3 (0f,angle, 0f);
		
		
	}
	
	void RotateLeft () {
		m_playerController.animation.Play("drive-left");
		// Starts the PlayerNew turn animation only once per turn rather than every frame. Turning
		// the other way or releasing input re-arms it.
		if (leftAnim ==  true) {
			m_playerControllerNew.animation.Play ("drive-left");
			leftAnim =  false;
			}
		transform.Rotate(rotateLeftAmount*Time.deltaTime);
		// The dummy turns a ninth as far per call, and each enabled piece calls this, so its total
		// turn grows with the number of live pieces.
		rotateDummy.transform.Rotate(rotateLeftAmount/9*Time.deltaTime);
		GameGlobal.tubeRotation = rotateDummy.transform.rotation;
		m_playerController.transform.localEulerAngles = new Vector3 (m_playerController.transform.rotation.x,-10,m_playerController.transform.rotation.z);
		// Target yaw for the PlayerNew model, which Update eases toward.
		newPos = -10;
		rightAnim = true;
		
	}
	
	void RotateRight () {
		m_playerController.animation.Play("drive-right");
		if (rightAnim ==  true) {
			m_playerControllerNew.animation.Play ("drive-right");
			rightAnim =  false;
			}
		transform.Rotate(rotateRightAmount*Time.deltaTime);
		rotateDummy.transform.Rotate(rotateRightAmount/9*Time.deltaTime);
		GameGlobal.tubeRotation = rotateDummy.transform.rotation;
		m_playerController.transform.localEulerAngles = new Vector3 (m_playerController.transform.rotation.x,10,m_playerController.transform.rotation.z);
		newPos = 10;
		leftAnim = true;
	}

	void newRandomPiece() {
		int number = Random.Range(0,5);
		float randomRotation = Random.Range(0,20);
		randomRotation *= 18;
		float resetPointSaved = resetPos.z;
		
		// The new piece is placed 38.5 units plus currentSpeed beyond this piece's z at the moment
		// it crossed resetPoint. Random.Range(0,5) returns 0 to 4, so prefabs needs at least five
		// entries.
		GameObject TubePiece = Instantiate(prefabs[number],new Vector3(resetPos.x,resetPos.y,resetPointSaved + m_playerController.currentSpeed+38.50f),new Quaternion(0, 0,0,0));
		TubePiece.transform.Rotate(new Vector3(0,0,randomRotation + transform.rotation.z));
		TubePiece.name = "TubePiece" + number;
		// Makes sure the copy's TubeController runs, so the new piece moves and later spawns the
		// one after it.
		TubePiece.GetComponent<TubeController>().enabled = true;
		
		
		// Stops this piece from spawning again on later frames while it is still below resetPoint.
		newPieceIsPlaced = true;
		
		//pulse code
		Instantiate(tubePrefab,new Vector3(resetPos.x,resetPos.y,resetPointSaved + m_playerController.currentSpeed+38.50f),new Quaternion(0, 0,0,0));
		newPieceIsPlaced = true;
		}
	}
