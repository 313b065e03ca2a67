using UnityEngine;

/// <summary>
/// Waits 5 seconds on the loading screen, then loads the level named in MainMenuScript.leveltoload.
/// </summary>
public class Loading : MonoBehaviour {

	public float timer;
	// Use this for initialization
	void Start () {
		// Unpauses first, because the result screen leaves time scale at 0 and the countdown would
		// otherwise never progress.
		Time.timeScale=1.0f;
		timer=5.0f;
	}
	
	// Update is called once per frame
	void Update () {

		if(timer>0)
		{
			timer-=Time.deltaTime;
		}
		// LoadLevel is called on every frame until the new scene replaces this one.
		if(timer<=0)
		{
			Application.LoadLevel(MainMenuScript.leveltoload);
		}		
	}
}
