/*
 * Polls twice a second after one second. A trigger tagged "stop" halts the car, hides Dummy and
 * shows Target walking at speed 2. After the shot, a visible Target switches to the run clip at
 * the same speed 2. Target coming within 1 unit of destination fails the level and hides it, and a
 * General.score of 10 marks completion.
 */
using UnityEngine;

public class Level12 : MonoBehaviour
{

    public GameObject Dummy;

    public GameObject Target;

    public GameObject car;

    public GameObject destination;

    public float distance;

    public float timerdelay;

    public static bool escape;


    void Start()
    {
        timerdelay = 0.5f;
                escape = false;
                InvokeRepeating("_Update", 1f, 0.5f);
    }

     void _Update()
    {
       
            distance = Vector3.Distance(destination.transform.position, Target.transform.position);

            // The activeInHierarchy test keeps a hidden Target from being animated; the stop
            // trigger is what calls SetActive(true) on it.
            if (Target.activeInHierarchy && Gun.shot == true)
            {
                Target.GetComponent<Animation>().Play("run");
                Target.GetComponent<BezierMover>().speed = 2f;
            }
            if (Target.activeInHierarchy == false && Gun.shot == true)
            {
                Debug.Log("over");
            }

            if (distance <= 1)
            {
                escape = true;
                LevelFailed();
                Target.SetActive(false);
            }


            if (General.score >= 10)
            {
                GuiScript.completed = true;
            }
        

    }

    void LevelFailed()
    {
        GuiScript.failed = true;
        GuiScript.Instance.FailFuction();
    }


    /// <summary>
    /// The trigger fires on this object's collider, so col4 is whichever collider entered it.
    /// </summary>
    void OnTriggerEnter(Collider col4)
    {
        if (col4.tag == "stop")
        {
            car.GetComponent<BezierMover>().enabled = false;
            Dummy.SetActive(false);
            Target.SetActive(true);
            Target.GetComponent<Animation>().Play("walk");
            Target.GetComponent<BezierMover>().speed = 2f;
        }

    }
}
