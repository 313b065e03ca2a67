using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	/// <summary>
	/// Static kill count shared by all enemies and never reset here.
	/// </summary>
	public static int counter = 0;
	public float damage = 10.0f;
	public static bool dead;
	public GameObject Ragdoll;
	public float hitPoints = 10.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log (hitPoints);
	}

	public void OnTriggerEnter(Collider col){

		if(col.tag == "Bullet" && hitPoints > 0){
			// Default values mean a single bullet kills: 10 minus 10 is 0. A dead enemy takes no
			// more hits before it is destroyed.
			hitPoints -= damage;
			if(hitPoints <= 0){
				Die();
			}
		}
	}

	public void Die(){
		counter++;
		// Destroy takes effect at the end of the frame, so the flag set after it still applies.
		Destroy (gameObject);
		dead = true;
	}

}
