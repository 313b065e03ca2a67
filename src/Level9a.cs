/*
 * Polls twice a second after one second. While target is visible and the gun has fired, the bike's
 * speed becomes 4 after the half-second countdown. Target within 10 units of destination fails the
 * level, hides target and sets the bike's Rigidbody mass to 100, and a score of 10 flags
 * completion.
 */
using UnityEngine;

public class Level9a : MonoBehaviour
{
    public GameObject bike;
    public GameObject target;

    public GameObject destination;
    public float distance;

    public static bool escape;
    public float timerdelay;

    void Start()
    {
        escape = false;
        InvokeRepeating("_Update", 1f, 0.5f);
        timerdelay = 0.5f;
    }

     void _Update()
    {
       
            distance = Vector3.Distance(target.transform.position, destination.transform.position);

            // Once target is hidden, this block is skipped and the bike keeps the speed it last
            // had.
            if (target.activeInHierarchy == true && Gun.shot == true)
            {
                // Each poll removes the 0.5 s between polls.
                if (timerdelay > 0)
                {
                    timerdelay -= 0.5f;
                }

                if (timerdelay <= 0)
                {
                    bike.GetComponent<BezierMover>().speed = 4f;
                }
            }

            if (distance < 10)
            {
                escape = true;
                LevelFailed();
                target.SetActive(false);
                bike.GetComponent<Rigidbody>().mass = 100;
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

}
