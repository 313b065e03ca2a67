/*
 * Every five seconds it spawns a copy of killers at the next entry of points, derives kills and
 * remaining from General.score, and marks the level complete once the score reaches 30.
 */
using UnityEngine;

public class Level9b : MonoBehaviour {
	
	public GameObject killers;
	public float timer;
	public int counter;
	public GameObject[] points;
	public static int kills;
	public static int remaining;

	void Start () {
		GuiScript.failed = false;
		GuiScript.completed = false;
		timer=5.0f;
		counter=0;
		kills=0;
	}

	
	void Update () {
		kills=General.score/10;
		remaining=20-kills;
		if(timer>0)
		{
			timer-=Time.deltaTime;
		}
		if(timer<=0)
		{
			Instantiate(killers,points[counter].transform.position,points[counter].transform.rotation);
			// Index 0 is used only for the first spawn; after that, spawns cycle through indices 1
			// to 6.
			if(counter<=6)
			{
				counter =counter+1;
			}
			if(counter>6)
			{
				counter=1;
			}
			timer=5.0f;
		}
		if(General.score>=30)
		{
			GuiScript.completed=true;
		}
	}
}
