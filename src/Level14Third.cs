/*
 * Each frame swaps target for dummy the first time target comes within 5 units of carpoint and
 * sets the car moving, starting from speed 3. After the shot the car runs at 7 and a visible
 * target at 6. Triggers tagged "stop" and "over" halt the car or hide it.
 */
using UnityEngine;

public class Level14Third : MonoBehaviour {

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
		
		// once stops the swap from repeating while target stays within 5 units; nothing here
		// clears it again.
		if (distance < 5f&& !once)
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
