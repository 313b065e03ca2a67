/*
 * Vehicle that drives its BezierMover at speed 10 once Level02Walk.escape is set. At a "stopper"
 * trigger it halts, raises a static flag and activates a linked object.
 */
using UnityEngine;

public class cars : MonoBehaviour {

	public GameObject vehicel;

	public static bool walkBitch;
	public GameObject bitch;


	// Use this for initialization
	void Start () {

		walkBitch = false;
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame, so while escape stays true a stopped vehicle is enabled again on
		// the next frame.
		if (Level02Walk.escape) {
			vehicel.GetComponent<BezierMover> ().enabled = true;
			vehicel.GetComponent<BezierMover> ().speed = 10f;
		}
	}

	void OnTriggerEnter(Collider carstop){
		if (carstop.tag == "stopper") {
			vehicel.GetComponent<BezierMover> ().speed = 0f;
			vehicel.GetComponent<BezierMover> ().enabled = false;
			walkBitch = true;
			bitch.SetActive (true);
		}
	}

}
