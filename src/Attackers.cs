using UnityEngine;

/// <summary>
/// An enemy that shoots back: while the player is within its shooting distance it raises attack,
/// which halts every Mover, faces the player, plays "FireGun" and fires a bullet every fireRate
/// seconds.
/// </summary>
public class Attackers : MonoBehaviour
{
	public GameObject enemy;
	public GameObject Target;
	public static bool attack;
	public Transform rayCastEmitter;
	public GameObject bullet;
	public float fireRate = 1f;
	public float fireTimer;
	public float distance;
	public float distanceToShoot = 30f;

	void Start()
	{
		attack = false;
		Target = GameObject.FindGameObjectWithTag("Player");
	}

	void Update()
	{
		distance = Vector3.Distance(Target.transform.position, transform.position);

		if (distance <= distanceToShoot)
		{
			attack = true;
			enemy.transform.LookAt(Target.transform);
			enemy.GetComponent<Animation>().Play("FireGun");

			//The first bullet leaves at once, the next one fireRate seconds later
			if (fireTimer > 0)
			{
				fireTimer -= Time.deltaTime;
			}
			if (fireTimer <= 0)
			{
				Instantiate(bullet, rayCastEmitter.position, rayCastEmitter.rotation);
				fireTimer = fireRate;
			}
		}
	}
}
