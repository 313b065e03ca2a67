/*
 * Runs a slow-motion bullet-distance readout. Start slows time to 0.05 and measures the distance
 * from player to target, and once Gun.shot is set, Update grows initial toward that distance and
 * shows it. A score of 10 or more raises GuiScript.completed, which GuiScript.Update turns into
 * the level's completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class Leve1_part2 : MonoBehaviour
{
    public GameObject target,Bullet,player;
    public float distance;
    public float distancetraveled;
    public float initial;
    public Text bulletdistance;
    void Start()
    {
        Time.timeScale = 0.05f;
        distance = Vector3.Distance(target.transform.position, player.transform.position);
    }

    void Update()
    {
        if(Gun.shot == true)
        {
            if (initial <= distance)
            {
                if(Time.timeScale < 0.5)
                {
                    // deltaTime is scaled, so the 500 factor makes up for slow motion. At 60 fps
                    // and timeScale 0.05, each frame adds about 0.0167 × 0.05 × 500 ≈ 0.42 units.
                    initial += Time.deltaTime * 500;
                }
                else
                {
                    initial += Time.deltaTime * 10;
                }             
            }
            if(initial >= distance)
            {
               // The last step can overshoot, so this records the final value, which can exceed
               // distance.
               distancetraveled = initial;
            }
        }
        
        bulletdistance.text = initial.ToString("F2");
        Bullet = GameObject.FindGameObjectWithTag("Bullet");

		if (General.score >= 10)
		{

			// Raised every frame while the score holds, but GuiScript handles completion only once
			// per scene.
			GuiScript.completed = true;
		}


    }
}
