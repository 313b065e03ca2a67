/*
 * Sets the car's BezierMover speed to 3 at start, then polls twice a second after one second. When
 * target first comes within 4.5 units of carpoint, it is swapped for dummy and the car's mover is
 * enabled; once keeps that swap to a single time. A "stop" trigger halts the car and brings target
 * out walking, and the shot speeds both up to 4. The car nearing endpoint or hitting an "over"
 * trigger fails the level.
 */
using UnityEngine;

public class Level14First : MonoBehaviour {

	public GameObject car;

	public GameObject target;

	public GameObject dummy;

	public GameObject carpoint;

	public GameObject endpoint;

	public float distance;
    public bool once;

    public float distanceover;

    public float timerdelay;

    public static bool escape;



    // Use this for initialization
    void Start()
    {
        timerdelay = 0.5f;
                escape = false;
                InvokeRepeating("_Update", 1f, 0.5f);

        car.GetComponent<BezierMover>().speed = 3f;
    }

    void _Update ()
    {
       distance = Vector3.Distance(target.transform.position, carpoint.transform.position);

        distanceover = Vector3.Distance(car.transform.position, endpoint.transform.position);

        // Uses the car's position, not this object's, measured against endpoint with a 4.5-unit
        // radius.
        if (distanceover < 4.5)
        {
             escape = true;
            LevelFailed();
        }

         if (General.score >= 10)
        {
            GuiScript.completed = true;
        }

         if (distance < 4.5 && !once)
        {
            target.SetActive(false);
            dummy.SetActive(true);
            car.GetComponent<BezierMover>().enabled = true;
            once = true;
        }

		if(Gun.shot == true)
		{
			// Only a visible target is sped up, so after the swap to dummy only the car changes
			// speed.
			if(target.activeInHierarchy == true)
			{
				target.GetComponent<BezierMover>().speed = 4f;
				target.GetComponent<Animation>().Play("run");
			}
			car.GetComponent<BezierMover>().speed = 4f;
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
            Debug.Log("over");
            car.SetActive(false);
            escape = true;
            LevelFailed();
        }
	}

    void LevelFailed()
    {
        GuiScript.failed = true;
        GuiScript.Instance.FailFuction();
    }

}
