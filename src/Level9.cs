/*
 * Spawns a killers instance every 5 seconds at a point taken from points. It derives static kills
 * and remaining from General.score at 10 points per kill, and flags completion at a score of 100.
 */
using UnityEngine;

public class Level9 : MonoBehaviour
{

    public GameObject killers;

    public float timer;

    public static int kills;
    public static int remaining;
    public int counter;

    public GameObject[] points;
 

    // Use this for initialization
    void Start()
    {
        GuiScript.failed = false;
        GuiScript.completed = false;
        timer = 5;
        counter = 0;
        kills = 0;


    }

    // Update is called once per frame
    void Update()
    {

        // Integer division: a score of 35 gives 3 kills and 7 remaining.
        kills = General.score / 10;

        remaining = 10 - kills;


        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }


        if (timer <= 0)
        {
            Instantiate(killers, points[counter].transform.position, points[counter].transform.rotation);

            // counter runs from 0 to 6 and then wraps to 1, so points[0] is used only for the
            // first spawn and points needs at least 7 entries.
            if (counter <= 6)
            {
                counter = counter + 1;
            }
            if (counter > 6)
            {
                counter = 1;
            }
            timer = 5;
        }

        if(General.score >= 100)
        {
            
            GuiScript.completed = true;
        }

    }
}
