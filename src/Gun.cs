using UnityEngine;

/// <summary>
/// The player's rifle: the fire button shoots along the gun's forward and damages the DamageManager
/// it is aimed at; the zoom button toggles the scope.
/// </summary>
public class Gun : MonoBehaviour
{
	//Raised by the first shot, reset by GuiScript.Start; the missions read it as "the player has fired"
	public static bool shot;

	//Scope state, read by General.ZoomPanel and turned off by GuiScript
	public bool Zooming;

	//Damage of one shot and how far it reaches
	public float damage = 100f;
	public float range = 1000f;

	//Fire button
	public void Fire()
	{
		shot = true;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, range))
		{
			DamageManager target = hit.collider.GetComponent<DamageManager>();
			if (target != null)
			{
				target.ApplyDamage(damage);
			}
		}
	}

	//Zoom button
	public void Scope()
	{
		Zooming = !Zooming;
	}
}
