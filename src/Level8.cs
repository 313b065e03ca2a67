/*
 * Starts person1 running, then polls twice a second after a one-second wait. After the shot, once
 * timerdelay runs out, person1's mover speed becomes 2. This object under 3 units from destination
 * fails the level, and a score of 30 flags completion.
 */
using UnityEngine;

public class Level8 : MonoBehaviour {

    public GameObject person1;
    public GameObject destination;

    /// <summary>
    /// Not read by the poll: the speed-up after the shot waits out timerdelay, which Start sets.
    /// </summary>
    public float delay;
    public float distance;

    public float timerdelay;

    public static bool escape;

    void Start()
    {
        timerdelay = 0.5f;
                escape = false;
                InvokeRepeating("_Update", 1f, 0.5f);
        person1.GetComponent<Animation>().Play("run");
    }

     void _Update()
    {
        

            distance = Vector3.Distance(destination.transform.position, transform.position);

            if (Gun.shot == true)
            {
                // With timerdelay at 0.5, the first poll after the shot brings it to 0, so the
                // speed change lands on that poll, up to half a second after the shot.
                if (timerdelay > 0)
                {
                    timerdelay -= 0.5f;
                }

                if (timerdelay <= 0)
                {
                    person1.GetComponent<BezierMover>().speed = 2f;
                }

            }

            if (distance < 3)
            {
            Debug.Log("over");
                escape = true;
                LevelFailed();
            }

            if (General.score >= 30)
            {
                GuiScript.completed = true;
            }
        


    }

    void LevelFailed()
    {
        GuiScript.failed = true;
        GuiScript.Instance.FailFuction();
    }


}
