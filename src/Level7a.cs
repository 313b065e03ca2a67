/*
 * Each frame, half a second of frame time after the shot, sets the car's speed to 2.5. This object
 * under 2 units from destination sets GuiScript.failed. Start clears both flags, and this class
 * never sets completion.
 */
using UnityEngine;

public class Level7a : MonoBehaviour {

	public GameObject car;
	public float delay;

    public GameObject destination;
    public float distance;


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
        distance = Vector3.Distance(destination.transform.position, transform.position);

        if (Gun.shot == true)
		{
			if(delay >0)
			{
				delay -= Time.deltaTime;
			}

			if(delay <= 0)
			{
				car.GetComponent<BezierMover>().speed = 2.5f;
			}

		}

        if(distance <2)
        {
            GuiScript.failed = true;
        }


	}
}
