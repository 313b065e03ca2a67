using UnityEngine;

public class Crowd : MonoBehaviour {

	public GameObject crowds;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Sets walking or running each frame from the shared gunshot flag: 0.5 while calm, 2.5
		// after a shot.
		if (Gun.shot == false) {
			crowds.GetComponent<Animation> ().Play ("walk");
			crowds.GetComponent<BezierMover> ().speed = 0.5f;
		}
		if (Gun.shot == true) {
			crowds.GetComponent<Animation> ().Play ("run");
			crowds.GetComponent<BezierMover> ().speed = 2.5f;
		}
	}
}
