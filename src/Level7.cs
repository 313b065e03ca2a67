/*
 * Polls twice a second after one second; half a second after the shot, the car's speed becomes
 * 2.5. The level fails when this object is under 2 units from destination, or under 15 when scene
 * index 15 is loaded. Completion needs a score of 20 in scene 12 or 10 in scene 15.
 */
using UnityEngine;

public class Level7 : MonoBehaviour
{

    public GameObject car;
    public float delay;

    public GameObject destination;
    public float distance;

    public static bool escape;


    void Start()
    {
        escape = false;
        InvokeRepeating("_Update", 1f, 0.5f);
        delay = 0.5f;
    }

     void _Update()
    {


            distance = Vector3.Distance(destination.transform.position, transform.position);

            if (Gun.shot == true)
            {
                if (delay > 0)
                {
                    // Each poll removes the 0.5 s between polls.
                    delay -= 0.5f;
                }

                if (delay <= 0)
                {
                    car.GetComponent<BezierMover>().speed = 2.5f;
                }

            }

            // Application.loadedLevel is the build index of the current scene, so these checks tie
            // the script to two entries in the build list.
            if (Application.loadedLevel == 15)
            {
                if (distance < 15)
                {
                    escape = true;
                    LevelFailed();
                }
            }
            if (distance < 2)
            {
                escape = true;
                LevelFailed();
            }

            // In any other scene, this class never flags completion.
            if (Application.loadedLevel == 12 && General.score >= 20)
            {
                GuiScript.completed = true;
            }

            if (Application.loadedLevel == 15 && General.score >= 10)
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
