/*
 * Sniper enemy that reacts to any collider entering its trigger. The first contact, gated by a
 * static flag that all instances share, fires a volley of bullets from the emitter, raises the
 * static escape flag and schedules level failure three seconds later. Every contact then compares
 * the stored distance to the player with a randomly picked range, and when it is within range
 * turns the enemy toward the player and plays its firing animation. Start must run before any
 * trigger so that the player reference and the range are set.
 */
using UnityEngine;

public class AttackersSniper : MonoBehaviour {

	public static AttackersSniper Instance;
	public GameObject enemy;
	public GameObject Target;
	public static bool attack;
	public float timer;
	public Transform rayCastEmitter;
	public RaycastHit hit;
	public GameObject[] hitcube;

	public GameObject bullet;


	private bool fire;
	public float fireRate;
	public float fireTimer;
	public static bool hitplayer;
	public float distance; 
	public float distanceToShoot;
	public static bool free;
	public static bool escape;


	void Start () {

		Instance = this;
		hitplayer = true;

		free = false;

		timer = 10f;
		attack = false;

		Target = GameObject.FindGameObjectWithTag("Player");
		// The integer overload of Random.Range excludes the maximum, so the range is a whole
		// number from 28 to 32, stored as a float.
		distanceToShoot = Random.Range (28, 33);
	}

	void OnTriggerEnter(Collider target){

		if (target.tag == "NotHit") {

			UnityEngine.Debug.Log ("NOT HIT");
		}


		fire = true;

			// hitplayer is static, so only the first contact across every instance fires the
			// volley, until another instance's Start sets it true again.
			if (hitplayer) {

				hitplayer = false;

				distance = Vector3.Distance (Target.transform.position, transform.position);


				// Twenty-one copies spawn at the same position and rotation.
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);	
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				Instantiate (bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				escape = true;
			Invoke ("LevelFailed", 3f);
			 
			}			


		// distance is only measured inside the volley branch, so later contacts reuse that value,
		// and an instance that never fired keeps 0 and always attacks.
		if (distance <= distanceToShoot) {
			attack = true;
		} else {
			attack = false;
		}
		if (attack) {
			enemy.transform.LookAt (Target.transform);
			enemy.GetComponent<Animation> ().Play ("FireGun");
			fire = true;
		}
	}
	void LevelFailed(){
		GuiScript.failed = true;
		GuiScript.Instance.FailFuction ();
	}

}
