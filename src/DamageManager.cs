using UnityEngine;

/// <summary>
/// Health of a target or an enemy. When it runs out the object is deactivated, not destroyed, so the
/// missions can still read it, and the kill scores 10.
/// </summary>
public class DamageManager : MonoBehaviour
{
	public float hp = 500f;

	public void ApplyDamage(float damage)
	{
		hp -= damage;
		if (hp <= 0)
		{
			hp = 0;
			gameObject.SetActive(false);
			General.score += 10;
		}
	}
}
