/*
 * Starts crowd1 idle and target walking, then polls twice a second after one second. Once the shot
 * is fired, the crowd's mover is enabled and both the crowd and target run at speed 2. This object
 * coming within 3 units of there fails the level and hides target, and a score of 10 flags
 * completion.
 */
using UnityEngine;

public class Level3 : MonoBehaviour 
{

	public GameObject target;
	
	public GameObject crowd1;
	
	public GameObject there;

	public float distance;

    public float timerdelay;

    public static bool escape;


    void Start()
    {
        timerdelay = 0.5f;
                escape = false;
                InvokeRepeating("_Update", 1f, 0.5f);

		crowd1.GetComponent<Animation>().Play("idle");	
		target.GetComponent<Animation>().Play("walk");
	}
	
     void _Update()
    {

        distance = Vector3.Distance(there.transform.position, transform.position);

        if (Gun.shot == true)
        {
            crowd1.GetComponent<BezierMover>().enabled = true;
            crowd1.GetComponent<BezierMover>().speed = 2f;
            crowd1.GetComponent<Animation>().Play("run");
            target.GetComponent<BezierMover>().speed = 2f;
			target.GetComponent<Animation>().Play("run");
        }

        if (General.score >= 10)
        {
            GuiScript.completed = true;
        }

        if (distance <= 3)
        {
            escape = true;
            LevelFailed();
            target.SetActive(false);
        }

        // Any score while target is still visible sets failed without calling FailFuction. For
        // example, a score of 10 with target active sets failed on the same poll that sets
        // completed.
        if (target.activeInHierarchy == true && General.score > 0)
        {
            GuiScript.failed = true;
        }

	}

    void LevelFailed()
    {
        GuiScript.failed = true;
        GuiScript.Instance.FailFuction();
    }
}
