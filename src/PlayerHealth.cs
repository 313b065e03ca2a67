/*
 * One static health value is shared by every instance. Each hit shakes the camera, and health at
 * zero or below triggers the fail screen.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour 
{
	public static float health;
	public bool once;
	public GameObject shaker;

	void Start ()
	{
		health = 100f;
	}

	public void ApplyDamage(int i)
	{
		health = health - i;
		shaker.GetComponent<CameraSHake> ().shake = 0.02f;

		if(health<=0f)
		{
			GuiScript.failed = true;

			GuiScript.Instance.FailFuction();
		}
	}

}
