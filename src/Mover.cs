/*
 * Each frame, while Attackers.attack is false, this enables the NavMeshAgent and steers it toward
 * the object tagged "destination". Once the flag turns true, it disables the agent.
 */
using UnityEngine;
using TouchControlsKit;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Mover : MonoBehaviour 
{
	public Transform Destination;
	


	void Start () 
	{

		Destination = GameObject.FindGameObjectWithTag ("destination").transform;

	}
	
	
	void Update () 
	{
		if(Attackers.attack==false)
		{
			GetComponent<NavMeshAgent> ().enabled = true;
			GetComponent<NavMeshAgent>().SetDestination(Destination.position);
				}

		if (Attackers.attack == true) 
		{
			GetComponent<NavMeshAgent> ().enabled = false;

		}
	}
}
