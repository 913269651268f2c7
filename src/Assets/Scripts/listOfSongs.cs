using UnityEngine;

public class listOfSongs : MonoBehaviour {
	
	public AudioClip[] songList;
	
	// Use this for initialization
	void Start () {
		Debug.Log ("SongLength " + songList.Length);
		// Integer Random.Range excludes the upper bound, so myRand is a valid index unless
		// songList is empty.
		int myRand = Random.Range(0,songList.Length);
		gameObject.GetComponent<AudioSource>().clip = songList[myRand];
		gameObject.GetComponent<AudioSource>().loop = true;
		gameObject.GetComponent<AudioSource>().Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
