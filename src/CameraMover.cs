/*
 * Intro fly-in: the player, gun and both canvases start hidden while the camera, aimed at the
 * target each frame, steps from this object's position toward the player at 12 units per second.
 * Within 1 unit it reveals them all and deactivates itself.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour {

	public GameObject player;
	public GameObject cameraa;
	public GameObject target;
	public GameObject playergun;
	public float speed;
	public float distance;
	public GameObject canvas1;
	public GameObject canvas2;

	// Use this for initialization
	void Start () {
		speed = 12f;
		player.SetActive(false);
		playergun.SetActive (false);
		canvas1.SetActive (false);
		canvas2.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		cameraa.transform.LookAt (target.transform);
		cameraa.transform.position = Vector3.MoveTowards (transform.position, player.transform.position, speed * Time.deltaTime);
		distance = Vector3.Distance (cameraa.transform.position, player.transform.position);
		if (distance < 1f) {
			canvas1.SetActive (true);
			canvas2.SetActive (true);
			player.SetActive (true);
			playergun.SetActive (true);
			cameraa.SetActive (false);
		}
	
 	}
}
