/*
 * Polls twice a second, starting one second after Start, to drive a walking girl. It fails the
 * level when Target comes within 3 units of this object, or when this object's trigger meets a
 * "stopper" collider. After Gun.shot and a short countdown it switches her from walking to
 * running. It flags completion at a score of 10. The static escape flag, cleared in Start, halts
 * the poll body once set.
 */
using UnityEngine;

public class Level02Walk : MonoBehaviour {

	public GameObject Girl;
	public float timerdelay;

    public GameObject car;

    public GameObject Target;
    public static bool escape;
    public float distance;

    void Start(){
        timerdelay = 0.5f;
                escape = false;
                InvokeRepeating("_Update", 1f, 0.5f);
	}
	
     void _Update()
    {
        if (escape == false)
        {

            // Distance is measured from Target to this object, not to Girl.
            distance = Vector3.Distance(Target.transform.position, transform.position);

            if (distance <= 3)
            {
                Girl.SetActive(false);
                escape = true;
                LevelFailed();
            }

            // Until the shot, walk speed 1 and the walk clip are reapplied on every poll.
            if (Gun.shot == false)
            {
                Girl.GetComponent<BezierMover>().speed = 1f;
                Girl.GetComponent<Animation>().Play("walk");    
            }

            if (Gun.shot == true)
            {
                // Each call removes the 0.5 s between polls.
                if (timerdelay > 0)
                {
                    timerdelay -= 0.5f;
                }

                // Starting from 0.5, the first poll after the shot brings timerdelay to 0, so the
                // run begins on that same poll.
                if (timerdelay <= 0)
                {
                    Girl.GetComponent<Animation>().Play("run");
                    Girl.GetComponent<BezierMover>().speed = 2f;
                }

            }

            if (General.score >= 10)
            {
                GuiScript.completed = true;
            }

        }

    }

    void LevelFailed()
    {
        GuiScript.failed = true;
        GuiScript.Instance.FailFuction();
    }


    void OnTriggerEnter(Collider car)
    {
        if (car.tag== "stopper")
        {
        
            escape = true;
            Girl.SetActive(false);
            LevelFailed();
        }
    }

	
}
