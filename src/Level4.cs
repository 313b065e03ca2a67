/*
 * Each frame flags completion at a score of 10 and, after half a second of frame time following
 * the shot, sets the car's speed to 3. This object under 2 units from destination sets
 * GuiScript.failed directly. Start clears both shared flags.
 */
using UnityEngine;

public class Level4 : MonoBehaviour {

	public GameObject car;
	public float delay;

    public GameObject destination;
    public float distance;


    void Start()
    {
        delay = 0.5f;
        GuiScript.failed = false;
        GuiScript.completed = false;
    }

     void Update()
    {
        if (General.score >= 10)
        {
            GuiScript.completed = true;
        }

        distance = Vector3.Distance(destination.transform.position, transform.position);

        if (Gun.shot == true)
        {
            if (delay > 0)
            {
                delay -= Time.deltaTime;
            }

            if (delay <= 0)
            {
                car.GetComponent<BezierMover>().speed = 3f;
            }

        }

        if (distance < 2)
        {
            GuiScript.failed = true;
        }


    }
}
