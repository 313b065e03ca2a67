using UnityEngine;

public class LevelCharacters : MonoBehaviour {

	public GameObject characters;
	public static bool success;

	// Use this for initialization
	void Start () {
		// Resets time scale because a previous scene may have left the game paused at 0.
		Time.timeScale=1.0f;
		success=false;
	}
	
	// Update is called once per frame
	void Update () {
		// Success is set once the characters object is deactivated. It is never cleared again
		// within the scene.
		if(characters !=null  && characters.activeInHierarchy==false)
		{
			success = true;
		}
	}
}
