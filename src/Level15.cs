/*
 * Starts the target running at speed 4, then polls twice a second after one second. The poll fails
 * the level when this object is under 2 units from destination and flags completion at a score of
 * 10. It also slows target according to its DamageManager hp and fills the EnemyHealth image in
 * proportion to that hp.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level15 : MonoBehaviour {

	public GameObject target;

	public GameObject destination;

	public float distance;

    public Image EnemyHealth;

    public float temp;

    public float timerdelay;

    public static bool escape;




    // Use this for initialization
    void Start()
    {
        timerdelay = 0.8f;
                escape = false;
                InvokeRepeating("_Update", 1f, 0.5f);

        target.GetComponent<Animation>().Play("run");
        target.GetComponent<BezierMover>().speed = 4f;
    }

     void _Update()
    {
       
            distance = Vector3.Distance(destination.transform.position, transform.position);

        
            if (distance < 2)
            {
                escape = true;
                LevelFailed();
            }


            if (General.score >= 10)
            {
                GuiScript.completed = true;
            }

            // Later checks overwrite earlier ones: hp 450 gives 2.5, hp 200 passes the first two
            // and ends at 2, and below 125 the speed stays 2.
            if(target.GetComponent<DamageManager>().hp < 500)
        {
            target.GetComponent<BezierMover>().speed = 2.5f;
        }

        if(target.GetComponent<DamageManager>().hp < 300)
        {
            target.GetComponent<BezierMover>().speed = 2f;
        }

         if(target.GetComponent<DamageManager>().hp < 125)
        {
            target.GetComponent<BezierMover>().speed = 2f;
        }


        temp = target.GetComponent<DamageManager>().hp;
        // temp is a float, so this is float division with 500 as full: hp 250 gives a fill of 0.5.
        EnemyHealth.fillAmount = temp/ 500 ;

    }

    void LevelFailed()
    {
        GuiScript.failed = true;
        GuiScript.Instance.FailFuction();
    }

}
