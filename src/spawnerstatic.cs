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
			// The integer Range excludes its max, so every one of the points can be picked.
			i=Random.Range (0, points.Length);		
			GameObject enemy = Instantiate (enemyspawn, points[i].transform.position, points[i].transform.rotation);
			timer = 5f;

			enemy.GetComponent<Animation> ().Play ("RunForward");
		}

	}
}
