/*
 * Homing enemy bullet: each frame it moves toward the object tagged Player at bulletSpeed units
 * per second. On touching the player it deals 5 damage, raises the static hit flag and destroys
 * itself.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

	public float bulletSpeed;
	public GameObject player;
	public static bool bulletHit;
	// Use this for initialization
	void Start () {
		bulletHit = false;
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {

		transform.position = Vector3.MoveTowards (transform.position, player.transform.position, Time.deltaTime * bulletSpeed);

	}

	public void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "Player") {
			col.gameObject.GetComponent<PlayerHealth> ().ApplyDamage (5);
			bulletHit = true;

			Destroy (gameObject);
		} else {
		}
	}
}
