/*
 * Polls twice a second after a one-second wait. It fails the level and hides target once target is
 * under 2 units from destination, and marks completion once General.score reaches 10.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{

    public GameObject target;

    public GameObject destination;

    public float distance;

    public float timerdelay;

    public static bool escape;



    // Use this for initialization
    void Start()
    {
        timerdelay = 0.5f;
        escape = false;
        InvokeRepeating("_Update", 1f, 0.5f);
      
       
    }

     void _Update()
    {
       
            // Measured between target and destination, not from this object.
            distance = Vector3.Distance(target.transform.position, destination.transform.position);

            if (distance < 2)
            {
                escape = true;
                LevelFailed();
                target.SetActive(false);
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
