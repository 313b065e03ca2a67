/*
 * Controls a fleeing target. From one second after Start it checks every half second whether this
 * object is within 2 units of the destination, which fails the level. It also slows the target's
 * BezierMover as its DamageManager hp drops, and mirrors hp into a health bar scaled to 500.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Enemies : MonoBehaviour {

	public GameObject target;
	public GameObject destination;
	public float distance;
	public Image EnemyHealth;
	public float temp;
	public float timerdelay;
	public static bool escape;
	int textNumber;
	public Text TextObject;



	// Use this for initialization
	void Start () {
		timerdelay = 0.8f;
		escape = false;
		InvokeRepeating ("_Update", 1f, 0.5f);
		target.GetComponent<Animation> ().Play ("run");
      
		target.GetComponent<BezierMover> ().speed = 4f;

	}

	void _Update () {
		distance = Vector3.Distance (destination.transform.position, transform.position);
		if (distance < 2f) {
			escape = true;
			LevelFailed ();
		}
		if (General.score >= 10) {
			GuiScript.completed = true;
		}
		if (target.GetComponent<DamageManager> ().hp < 500) {
			target.GetComponent<BezierMover> ().speed = 2.5f;
		}
		// The checks run in order and later ones overwrite earlier ones: hp 250 sets speed 2.5 and
		// then 2.
		if (target.GetComponent<DamageManager> ().hp < 300) {
			target.GetComponent<BezierMover> ().speed = 2f;
		}
		if (target.GetComponent<DamageManager> ().hp < 125) {
			target.GetComponent<BezierMover> ().speed = 2f;
		}
		temp = target.GetComponent<DamageManager> ().hp;
		if (TextObject != null) {
			// textNumber starts at 0, so the text reads -1, -2 and so on, one step per tick.
			textNumber--;
			TextObject.text = textNumber.ToString ();
		}
		EnemyHealth.fillAmount = temp / 500f;
	}
	void LevelFailed(){
		GuiScript.failed = true;
		GuiScript.Instance.FailFuction ();
	}
}
