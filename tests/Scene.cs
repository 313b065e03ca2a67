using StandIn;
using TouchControlsKit;
using UnityEngine;
using Xunit;

// The stand-in holds one static world: the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes as Unity would hold them, from the game's real scripts, in an empty world.
/// </summary>
public abstract class Scene
{
	protected GameObject player;
	protected Gun gun;
	protected General general;
	protected GuiScript gui;

	protected Scene()
	{
		Debug.unityLogger.logEnabled = false;
		Loop.Reset();
	}

	protected static T Make<T>() where T : MonoBehaviour, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	protected static GameObject At(float x, float z, string name = "Point")
	{
		GameObject point = new GameObject(name);
		point.transform.position = new Vector3(x, 0f, z);
		return point;
	}

	// A body on a straight path that moves once its speed is set
	protected static GameObject Walker(float x, float z, float toX, float toZ)
	{
		GameObject walker = At(x, z, "Walker");
		walker.AddComponent<Animation>();
		walker.AddComponent<DamageManager>();
		walker.AddComponent<SphereCollider>().radius = 1f;
		walker.AddComponent<BezierMover>().points = new[] { At(x, z).transform, At(toX, toZ).transform };
		return walker;
	}

	protected static float Speed(GameObject walker) => walker.GetComponent<BezierMover>().speed;

	// The main menu with its twenty mission buttons
	protected static MainMenuScript Menu()
	{
		MainMenuScript menu = Make<MainMenuScript>();
		menu.buttons = new GameObject[20];
		for (int i = 0; i < 20; i++) (menu.buttons[i] = At(0, 0, "Mission" + (i + 1))).AddComponent<UnityEngine.UI.Image>();
		Loop.Blank(menu);
		return menu;
	}

	// The player with the gun, the HUD and the mission's GuiScript, result screens hidden
	protected void Mission(int scene)
	{
		Loop.Reset(scene);
		player = new GameObject("Player") { tag = "Player" };
		gun = player.AddComponent<Gun>();
		player.AddComponent<SphereCollider>();
		general = Make<General>();
		general.Touchpad = Make<TouchpadBase>().gameObject;
		general.GunScript = player;
		gui = Make<GuiScript>();
		gui.Gunn = player;
		gui.generalScript = general.gameObject;
		Loop.Blank(general, gui);
		gui.CompleteUI.SetActive(false);
		gui.FailUI.SetActive(false);
		general.healthGiven.SetActive(false);
		general.timegiven.SetActive(false);
	}

	// The scene's bullet for the player's gun, on the Ignore Raycast layer
	protected static GameObject PlayersBullet()
	{
		GameObject bullet = new GameObject("PlayersBullet") { tag = "Bullet", layer = 2 };
		SphereCollider sphere = bullet.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 0.2f;
		return Loop.Prefab(bullet);
	}

	// Aims at the target and fires until it falls
	protected void Kill(GameObject target)
	{
		for (int shots = 0; shots < 20 && target.activeSelf; shots++)
		{
			gun.transform.LookAt(target.transform);
			gun.Fire();
		}
	}
}
