using UnityEngine;

/// <summary>
/// Spins the wheels each frame and drops the bike to physics once the score reaches 10.
/// </summary>
public class Bike : MonoBehaviour {

	public GameObject tire1;
	public GameObject tire2;
	public GameObject bike;
	public GameObject rider;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		tire1.transform.Rotate(8, 0, 0);
		tire2.transform.Rotate(8,0,0);
		if (General.score >= 10) {
			
			// Score of 10 or more repeats this every frame; the Rigidbody is added only once.
			bike.GetComponent<BezierMover> ().enabled = false;
			if (bike.GetComponent<Rigidbody> () == null)
				bike.AddComponent<Rigidbody> ();
			bike.GetComponent<Rigidbody> ().useGravity = true;
		}
	}

}
