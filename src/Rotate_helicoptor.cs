using UnityEngine;

public class Rotate_helicoptor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		// 20 degrees per physics step, so speed follows the fixed timestep, not frame rate.
		transform.Rotate(0f,0f,20f);
	}
}
