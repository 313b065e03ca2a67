/*
 * Each frame measures car1's distance to Destinaton and speeds all three cars to 4 after the shot.
 * When car1 gets within 5 units, it hides all three cars and sets GuiScript.failed without calling
 * FailFuction. A score of 10 sets completion, and Start clears both flags.
 */
using UnityEngine;

public class Level20 : MonoBehaviour
{

    public GameObject car1;
    public GameObject car2;
    public GameObject car3;

    public GameObject Destinaton;

    public float Distance;

    void Start()
    {
        GuiScript.failed = false;
        GuiScript.completed = false;
    }

    void Update()
    {

        Distance = Vector3.Distance(Destinaton.transform.position, car1.transform.position);

        if (Gun.shot == true)
        {
            car1.GetComponent<BezierMover>().speed = 4f;
            car2.GetComponent<BezierMover>().speed = 4f;
            car3.GetComponent<BezierMover>().speed = 4f;
        }

        // Only car1's distance is tested; car2 and car3 are hidden along with it.
        if (Distance < 5)
        {
            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);


            GuiScript.failed = true;
            Debug.Log("over");

        }

        if (General.score >= 10)
        {
            GuiScript.completed = true;
        }

    }
}
