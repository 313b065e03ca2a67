/*
 * Holds six enemies idle until the gun fires. After a half-second delay counted in frame time, it
 * turns on each enemy's Attackers, NavMeshAgent and Mover components and sets agent speed to 1.
 * Start clears the shared GuiScript flags and sets the delay, and completion is flagged once
 * General.score reaches 60.
 */
using UnityEngine;

public class Level11 : MonoBehaviour 
{
	public GameObject enemy1;

	public GameObject enemy2;
	
	public GameObject enemy3;
	
	public GameObject enemy4;
	
	public GameObject enemy5;
	
	public GameObject enemy6;

	/// <summary>
	/// Seconds left before the enemies engage after the shot. Start sets it to 0.5, and Update
	/// subtracts Time.deltaTime only while Gun.shot is true.
	/// </summary>
	public float delay;
	// Use this for initialization
	void Start ()
	{
		GuiScript.failed = false;
       	GuiScript.completed = false;
		delay = 0.5f;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (General.score >= 60)
		{
			GuiScript.completed = true;
		}

		// Idle clips are replayed every frame until the shot: enemies 1 and 4 use Idle1, 3 and 5
		// use Idle, and 2 and 6 use Idle2.
		if(Gun.shot == false)
		{
			enemy1.GetComponent<Animation>().Play("Idle1");
			enemy3.GetComponent<Animation>().Play("Idle");
			enemy2.GetComponent<Animation>().Play("Idle2");
			enemy4.GetComponent<Animation>().Play("Idle1");
			enemy5.GetComponent<Animation>().Play("Idle");
			enemy6.GetComponent<Animation>().Play("Idle2");
		}

		if(Gun.shot == true)
		{

			// delay can step below zero. For example, 0.5 with frames of 0.2 gives 0.3, 0.1, then
			// -0.1, which passes the next check in the same frame.
			if(delay >0)
			{
			delay -= Time.deltaTime;
			}

			// Once reached, this block reruns every frame, re-enabling the components and
			// resetting the speed each time.
			if(delay <= 0)
			{
				enemy1.GetComponent<Attackers>().enabled = true;
				enemy1.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
				enemy1.GetComponent<Mover>().enabled = true;

				enemy2.GetComponent<Attackers>().enabled = true;
				enemy2.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
				enemy2.GetComponent<Mover>().enabled = true;

				enemy3.GetComponent<Attackers>().enabled = true;
				enemy3.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
				enemy3.GetComponent<Mover>().enabled = true;

				enemy4.GetComponent<Attackers>().enabled = true;
				enemy4.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
				enemy4.GetComponent<Mover>().enabled = true;

				enemy5.GetComponent<Attackers>().enabled = true;
				enemy5.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
				enemy5.GetComponent<Mover>().enabled = true;

				enemy6.GetComponent<Attackers>().enabled = true;
				enemy6.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
				enemy6.GetComponent<Mover>().enabled = true;

				enemy1.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1f;
				enemy2.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1f;
				enemy3.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1f;
				enemy4.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1f;
				enemy5.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1f;
				enemy6.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1f;
			}
		}
	}
}
