/*
 * Each frame measures car1's distance to Destinaton and, once Gun.shot is set, raises all three
 * cars' BezierMover speed to 4. Start clears the shared GuiScript failed and completed flags.
 */
using UnityEngine;

public class Level10 : MonoBehaviour {

	public GameObject car1;
    public GameObject car2;
    public GameObject car3;

    public GameObject Destinaton;

    public float Distance;

	// Use this for initialization
	void Start () {
		GuiScript.failed = false;
        GuiScript.completed = false;
	}

	// Update is called once per frame
	void Update () {

        Distance = Vector3.Distance(Destinaton.transform.position, car1.transform.position);

        if (Gun.shot == true)
        {
            car1.GetComponent<BezierMover>().speed = 4f;
            car2.GetComponent<BezierMover>().speed = 4f;
            car3.GetComponent<BezierMover>().speed = 4f;
        }
	}
}
