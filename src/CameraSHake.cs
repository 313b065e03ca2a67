using UnityEngine;

public class CameraSHake: MonoBehaviour {

	public GameObject camera1;

	public float shakeamount;
	public float shake;
	public float decreasefactor;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		Shake ();

	}

	/// <summary>
	/// Jitters the camera while shake is positive; shake drops by decreasefactor per second, so 1
	/// with factor 2 lasts half a second.
	/// </summary>
	public void Shake(){

		if (shake > 0)
		{
			camera1.transform.localPosition = Random.insideUnitSphere * shakeamount;
			shake -= Time.deltaTime * decreasefactor;
		}
		else
		{
			// Clamps overshoot below zero; the camera keeps its last jittered offset.
			shake = 0f;
		}


	}

}
