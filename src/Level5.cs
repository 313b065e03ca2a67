/*
 * Each frame maps General.score onto a countdown in the static counter. It fails the level when
 * General's HealthBar is empty and completes it at levelcompletionscore, which Start sets to 100.
 * Start also resets counter to 10 and clears the flags.
 */
using UnityEngine;

public class Level5 : MonoBehaviour
{
    public static int counter;

    public int levelcompletionscore;

    public static int temp;

    public GameObject GeneralScript;

	// Use this for initialization
	void Start () 
	{
		counter = 10;
		levelcompletionscore = 100;
		GuiScript.failed = false;
        GuiScript.completed = false;
		
	}
	
	// Update is called once per frame
	void Update ()
	{

        // Reads the HealthBar Image from the General component on GeneralScript. The test is exact
        // equality with 0, so the bar must be fully drained.
        if (GeneralScript.GetComponent<General>().HealthBar.fillAmount == 0)
        {
            GuiScript.failed = true;
        }
		
		if (General.score >= levelcompletionscore)
		{
		GuiScript.completed = true;
		}

		// Only exact multiples of 10 change counter: score 30 gives 7, score 35 leaves the
		// previous value, and every score from 100 to 200 gives 0.
		if(General.score == 0)
		{
			counter = 10;
		}

		if(General.score == 10)
		{
			counter = 9;
		}

		if(General.score == 20)
		{
			counter = 8;
		}

		if(General.score == 30)
		{
			counter = 7;
		}

		if(General.score == 40)
		{
			counter = 6;
		}

		if(General.score == 50)
		{
			counter = 5;
		}

		if(General.score == 60)
		{
			counter = 4;
		}
		
		if(General.score == 70)
		{
			counter = 3;
		}
		
		if(General.score == 80)
		{
			counter = 2;
		}
		
		if(General.score == 90)
		{
			counter = 1;
		}
		
		if(General.score == 100)
		{
			counter = 0;
		}

		if(General.score == 110)
		{
			counter = 0;
		}
		
		if(General.score == 120)
		{
			counter = 0;
		}
		
		if(General.score == 130)
		{
			counter = 0;
		}

		if(General.score == 140)
		{
			counter = 0;
		}
		
		if(General.score == 150)
		{
			counter = 0;
		}

		if(General.score == 160)
		{
			counter = 0;
		}

		if(General.score == 170)
		{
			counter = 0;
		}

		if(General.score == 180)
		{
			counter = 0;
		}

		if(General.score == 190)
		{
			counter = 0;
		}

		if(General.score == 200)
		{
			counter = 0;
		}
	}
}
