/*
 * Keeps ten enemies on idle clips until the gun fires. After a 0.5-second delay measured with
 * Time.deltaTime, it hands each enemy to SetEnemy on every frame. Completion is flagged once
 * General.score reaches 100.
 */
using UnityEngine;

public class Level13 : MonoBehaviour 
{
	public GameObject enemy1;

	public GameObject enemy2;
	
	public GameObject enemy3;
	
	public GameObject enemy4;
	
	public GameObject enemy5;
	
	public GameObject enemy6;

	public GameObject enemy7;

	public GameObject enemy8;

	public GameObject enemy9;

	public GameObject enemy10;

	public float delay;
	// Use this for initialization
	void Start ()
	{
		GuiScript.failed = false;
       	GuiScript.completed = false;
		delay = 0.5f;

	}
	
	void Update () 
	{
		

		if(Gun.shot == false)
		{
			enemy1.GetComponent<Animation>().Play("Idle1");
			enemy3.GetComponent<Animation>().Play("Idle");
			enemy2.GetComponent<Animation>().Play("Idle2");
			enemy4.GetComponent<Animation>().Play("Idle1");
			enemy5.GetComponent<Animation>().Play("Idle");
			enemy6.GetComponent<Animation>().Play("Idle2");
			// Enemies 7 to 10 all use the Idle2 clip.
			enemy7.GetComponent<Animation>().Play("Idle2");
				enemy8.GetComponent<Animation>().Play("Idle2");
				enemy9.GetComponent<Animation>().Play("Idle2");
				enemy10.GetComponent<Animation>().Play("Idle2");
		}

		if(Gun.shot == true)
		{

			if(delay >0)
			{
			delay -= Time.deltaTime;
			}

			if(delay <= 0)
			{
				SetEnemy(enemy1);

				SetEnemy(enemy2);			

				SetEnemy(enemy3);			

				SetEnemy(enemy4);			

				SetEnemy(enemy5);			

				SetEnemy(enemy6);			

				SetEnemy(enemy7);			

				SetEnemy(enemy8);			

				SetEnemy(enemy9);			

				SetEnemy(enemy10);			
			}
		}

		if (General.score >= 100)
		{
			GuiScript.completed = true;
		}
	}

	/// <summary>
	/// The if(Enemy) test uses Unity's object truth check, so an unassigned or destroyed enemy is
	/// skipped instead of throwing. Otherwise it enables the Attackers, NavMeshAgent and Mover and
	/// sets agent speed to 1.
	/// </summary>
	void SetEnemy(GameObject Enemy)
	{
		if(Enemy)
		{
			Enemy.GetComponent<Attackers>().enabled = true;
			Enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
			Enemy.GetComponent<Mover>().enabled = true;
			Enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1f;
		}

	}
}
