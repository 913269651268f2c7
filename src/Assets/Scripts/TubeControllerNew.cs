using UnityEngine;

public class TubeControllerNew : MonoBehaviour {
	
	public PlayerController m_playerController;			// Reference to the player controller script
	
	public float turnSpeed = 8.0f;						// Speed of rotations
	
	public Vector3 rotateLeftAmount;
	public Vector3 rotateRightAmount;
	
	public float resetPoint;
	public Vector3 resetPos;
	public bool startedPiece;
	private float currentSpeed;
	private float difference;
	public bool newPieceIsPlaced;
	
	//prefab here
	public GameObject[] prefabs;
	public GameObject tubePrefab;
	private int counter;
	//end prefab
	
	//brokenPipe
	public PlayerController m_playerControllerNew;				// Reference to the player controller script
	public float currPos;										// The tube piece’s original angle
	public float newPos;										// The tube piece’s destination angle
	public float angle;											// The difference between the original and destination angles
	public float startTime;
	public bool mouseTurning;
	public bool keyboardTurning;
	public bool leftAnim;
	public bool rightAnim;
	
	//pipe variables
	public Color pipeColor = Color.blue;
	//end tube variables
	
	void Start () {
		// Both tags must be present, each with a PlayerController, or the fields stay null and
		// Update throws.
		m_playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		m_playerControllerNew = GameObject.FindGameObjectWithTag("PlayerNew").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
		//pipe shader effect stuffs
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
		//end pipe  shader effect stuffs
		
		if(m_playerController.stop){
			// Disabling this component still lets the rest of this frame run.
			GetComponent<TubeControllerNew>().enabled = false;
		}
		
		// Past -60 a piece is removed, whatever its resetPoint.
		if(transform.position.z < -60){
			Destroy(this.gameObject);
		}
		
		
		
		// Behind resetPoint a starting piece is removed; any other piece records its position
		// until newPieceIsPlaced is set.
		if(transform.position.z < resetPoint){
			if(startedPiece){
				Destroy(this.gameObject);
			}else if(!newPieceIsPlaced){
				resetPos = transform.position;
			}
		}
		
		float newPosZ = transform.position.z;
		// The speed is negative, so pieces come toward the player: -0.6 at 1/60 second moves -0.5
		// a frame.
		newPosZ = newPosZ + (m_playerController.currentSpeed * Time.deltaTime * 50f);
		
		transform.position = new Vector3(transform.position.x, transform.position.y, newPosZ);
		
		// Copied from the shared rotation every frame, so all pieces turn together.
		transform.rotation = GameGlobal.tubeRotation;
		
		
	}
	
}
