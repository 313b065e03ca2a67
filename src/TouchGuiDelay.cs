using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;

public class TouchGuiDelay : MonoBehaviour
{

	public GameObject touchSystem;
	public float timer;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1.0f;
		timer = 0.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(timer>0)
		{
			timer -= Time.deltaTime;
		}
		if(timer<=0)
		{
			// Touch controls appear half a second after start; this runs every frame after that.
			touchSystem.SetActive (true);
		}
	}
}
