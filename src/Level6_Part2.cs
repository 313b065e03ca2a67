/*
 * Once the gun fires, counts a displayed bullet distance from 0 up to the target-to-player
 * distance, which Start measures once. It also plays the aim clip on both soldiers. The count
 * grows by 500 units per second while Time.timeScale is below 0.5, and by 10 otherwise. Completion
 * is flagged at a score of 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level6_Part2 : MonoBehaviour
{

    public GameObject target;

    public GameObject Bullet;

    public GameObject player;

    public GameObject soldier;
    public GameObject soldier2;

    public float distance;

    public float distancetraveled;

    public float initial;

    public Text bulletdistance;
    /// <summary>
    /// Limits the reset of initial and the aim clips to the first frame after the shot.
    /// </summary>
    bool once;
    // Use this for initialization
    void Start()
    {
        distance = Vector3.Distance(target.transform.position, player.transform.position);
        soldier.GetComponent<Animation>().Play("Idle");
        soldier2.GetComponent<Animation>().Play("Idle");
        once = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Gun.shot == true)
        {

            if (!once)
            {
                initial = 0;
                soldier.GetComponent<Animation>().Play("IdleAim");
                soldier2.GetComponent<Animation>().Play("IdleAim");
                once = true;
            }

            if (initial <= distance)
            {

                // For example, with distance 50, timeScale 0.2 and a scaled deltaTime of 0.004,
                // each frame adds 2, so the count takes about 25 frames.
                if (Time.timeScale < 0.5)
                {
                    initial += Time.deltaTime * 500f;
                }
                else
                {
                    initial += Time.deltaTime * 10;
                }
            }

            // initial steps past distance, so the count is recorded once it reaches it.
            if (initial >= distance)
            {
                distancetraveled = initial;
            }
        }

        // Written every frame, before and after the shot, with two decimals.
        bulletdistance.text = initial.ToString("F2");
        Debug.Log(initial);
        // Looks up the bullet by tag each frame; Bullet becomes null when no object carries the
        // tag.
        Bullet = GameObject.FindGameObjectWithTag("Bullet");

        if (General.score >= 30)
        {
            GuiScript.completed = true;
        }
    }
}
