using UnityEngine;
using UnityEngine.AI;

public class spawnerstatic : MonoBehaviour 
{
	public GameObject enemyspawn;
	private float timer;

	public GameObject[] points;
	public int i;

	// Use this for initialization
	void Start () 
	{
		timer = 5f;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(timer > 0f)
		{
			timer = timer - Time.deltaTime;
		}
		if(timer<=0f)
		{
			// The integer Range excludes its max, giving indices 0 to 4, so points needs at least
			// five entries.
			i=Random.Range (0, 5);		
			Instantiate (enemyspawn, points[i].transform.position, points[i].transform.rotation);
			timer = 5f;

		}
		enemyspawn.GetComponent<Animation> ().Play ("RunForward");

	}
}
