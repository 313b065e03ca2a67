/*
 * Spins its object half a degree per frame about its own Y axis.
 */
using UnityEngine;

public class GunsRotation : MonoBehaviour {

	void Start ()
	{
		
	}
	
	void Update ()
	{
		gameObject.transform.Rotate(0, 0.5f, 0);
	}
}
