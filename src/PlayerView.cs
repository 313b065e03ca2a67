using UnityEngine;

public class PlayerView : MonoBehaviour 
{
	public GameObject Target;

	// Use this for initialization
	void Start () 
	{

		// Aims once at startup; later moves of Target are not followed.
		transform.LookAt (Target.transform);

	}
	
	// Update is called once per frame
	void Update () 
	{


	}
}
