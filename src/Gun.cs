using UnityEngine;

/// <summary>
/// The player's rifle: the fire button shoots along the gun's forward, damages the DamageManager
/// it is aimed at and leaves the scene's bullet where the shot lands; the zoom button toggles the scope.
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

	//The scene's bullet prefab, tagged "Bullet"; none leaves a shot without a bullet
	public GameObject bullet;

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
			if (bullet != null)
			{
				Instantiate(bullet, hit.point, transform.rotation);
			}
		}
	}

	//Zoom button
	public void Scope()
	{
		Zooming = !Zooming;
	}
}
