/*
 * Runs the car-and-target sequence each frame with no failure or completion checks. The car starts
 * at speed 3, and target within 5 units of carpoint is swapped once for dummy while the car's
 * mover is enabled. The shot sets target speed 6 and car speed 7. A "stop" trigger halts the car
 * and brings target out walking, and an "over" trigger hides the car.
 */
using UnityEngine;

public class Level14Second : MonoBehaviour {

	public GameObject car;
	
	public GameObject target;
	
	public GameObject dummy;
	
	public GameObject carpoint;
	
	public float distance;
	public bool once;
	// Use this for initialization
	void Start ()
	{
		car.GetComponent<BezierMover>().speed = 3f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		distance = Vector3.Distance(target.transform.position, carpoint.transform.position);
		
		if (distance < 5f && !once)
		{
			target.SetActive(false);		
			dummy.SetActive(true);		
			car.GetComponent<BezierMover>().enabled = true;
			once = true;
		}
		
		if(Gun.shot == true)
		{
			if(target.activeInHierarchy == true)
			{
				target.GetComponent<BezierMover>().speed = 6f;
			}
			car.GetComponent<BezierMover>().speed = 7f;
		}
		
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "stop")
		{
			car.GetComponent<BezierMover>().enabled = false;
			target.SetActive(true);
			target.GetComponent<Animation>().Play("walk");
			target.GetComponent<BezierMover>().speed = 1f;
		}

        if (col.tag == "over")
        {
            car.SetActive(false);
        }
	}
}
