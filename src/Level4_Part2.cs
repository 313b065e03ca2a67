using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a bullet-distance counter that climbs toward the distance to the target once the player
/// fires.
/// </summary>
public class Level4_Part2 : MonoBehaviour 
{

	public GameObject target;

	public GameObject Bullet;

	public GameObject player;

	public GameObject soldier;

	public float distance;

	public float distancetraveled;

	public float initial;

	public Text bulletdistance;
	bool once;
	// Use this for initialization
	void Start ()
	{
		// The distance is fixed at Start, so later movement of the target is ignored.
		distance = Vector3.Distance(target.transform.position, player.transform.position);
		soldier.GetComponent<Animation>().Play("Idle");
		once = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Gun.shot == true)
		{

			if(!once)
			{
			// Runs only on the first frame after the shot.
			initial = 0;
			soldier.GetComponent<Animation>().Play("IdleAim");
			once = true;
			}

		if(initial <= distance)
		{

			// In slow motion the counter climbs 500 units per second instead of 10, so at
			// deltaTime 0.02 it adds 10 per frame.
			if(Time.timeScale < 0.5)
			{
				initial += Time.deltaTime * 500f;
			}
			else
			{
				initial += Time.deltaTime * 10;
			}
		}

		// initial steps past distance, so the count is recorded once it reaches it.
		if(initial >= distance)
		{	
			distancetraveled = initial;
		}
	}

		bulletdistance.text = initial.ToString("F2");
		Debug.Log(initial);
		Bullet = GameObject.FindGameObjectWithTag("Bullet");

		if (General.score >= 20)
		{
			GuiScript.completed = true;
		}
	}
}
