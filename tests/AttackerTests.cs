/*
 * Drives the enemy-side scripts through the Scene helpers and the loop: enemies walk and shoot the
 * player within their reach, sleeping mission guards wake after the shot, and counters and waves
 * decide completion. A sniper and the player's bullet are exercised as well. Each test calls
 * Mission first, or Survivor, which wraps it, because later steps use its player, gun, general and
 * gui. State is read and forced through static fields such as PlayerHealth.health, Gun.shot,
 * General.score and GuiScript.completed. Time advances only through Loop.Run, Loop.RunUntil and
 * Loop.Frame.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class AttackerTests : Scene
{
	CameraSHake shaker;

	// The player in survival (scene 1) or a mission, with health and the shaking camera
	void Survivor(int scene)
	{
		Mission(scene);
		shaker = Make<CameraSHake>();
		Loop.Blank(shaker);
		// The health script gets the shaker's object, and a single hit is later expected to leave
		// shake at 0.02.
		player.AddComponent<PlayerHealth>().shaker = shaker.gameObject;
	}

	static GameObject Bullet(float speed)
	{
		GameObject bullet = new GameObject("Bullet");
		bullet.AddComponent<EnemyBullet>().bulletSpeed = speed;
		SphereCollider sphere = bullet.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 0.2f;
		return Loop.Prefab(bullet);
	}

	// An enemy that walks to the destination and shoots back
	static GameObject Enemy(float x, float z, float reach, GameObject bullet)
	{
		GameObject enemy = At(x, z, "Enemy");
		enemy.tag = "Enemy";
		enemy.AddComponent<Animation>();
		enemy.AddComponent<SphereCollider>();
		enemy.AddComponent<DamageManager>();
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<Mover>();
		Attackers attackers = enemy.AddComponent<Attackers>();
		attackers.enemy = enemy;
		attackers.rayCastEmitter = enemy.transform;
		attackers.bullet = bullet;
		// The tests use a reach of 20 for ordinary enemies and 90 for the one guard that must open
		// fire from far off.
		attackers.distanceToShoot = reach;
		return enemy;
	}

	// An enemy as a mission holds it until the shot wakes it: not shooting, not walking
	static GameObject Asleep(GameObject enemy)
	{
		// Disabling notifies nothing, so these parts stay dormant until the wake-up sets enabled
		// back to true, which the tests then check.
		foreach (Behaviour part in new Behaviour[] { enemy.GetComponent<Attackers>(), enemy.GetComponent<NavMeshAgent>(), enemy.GetComponent<Mover>() }) part.enabled = false;
		return enemy;
	}

	[Fact]
	public void AttackersAndSurvival()
	{
		Survivor(1);
		At(0, 5, "Destination").tag = "destination";
		spawner spawn = Make<spawner>();
		// The spawner's template is an enemy built at the origin with a reach of 20 and bullets at
		// speed 30.
		spawn.enemyspawn = Loop.Prefab(Enemy(0, 0, 20f, Bullet(30f)));
		// Five points at z 50 with x -10, -5, 0, 5 and 10, from i * 5 - 10 for i = 0 to 4.
		spawn.points = Enumerable.Range(0, 5).Select(i => At(i * 5 - 10, 50)).ToArray();
		// No enemy exists at 4.9 seconds but one does by 5.1, so the first spawn comes at about
		// five seconds.
		Loop.Run(4.9f);
		Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
		Loop.Run(0.2f);
		GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
		// The copy starts at a point's z of 50 and has barely set off toward the destination at z
		// 5, while the template's animation stays idle.
		Assert.InRange(enemy.transform.position.z, 49f, 50f);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("RunForward"));
		Assert.False(spawn.enemyspawn.GetComponent<Animation>().IsPlaying("RunForward"));

		Assert.True(Loop.RunUntil(() => PlayerHealth.health < 100f, 15f));
		Assert.True(Attackers.attack);
		// The enemy has stopped between 19 and 20 units from the player, just inside its reach of
		// 20, and it is still there a second later.
		Assert.InRange(Vector3.Distance(enemy.transform.position, player.transform.position), 19f, 20f);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("FireGun"));
		// One hit costs 5 health, taking 100 down to 95.
		Assert.Equal(95f, PlayerHealth.health);
		Assert.Equal(0.02f, shaker.shake);
		Loop.Run(1f);
		Assert.InRange(Vector3.Distance(enemy.transform.position, player.transform.position), 19f, 20f);
		// The bar shows current health over 100, whatever further hits the extra second brought.
		Assert.Equal(PlayerHealth.health / 100f, general.HealthBar.fillAmount);
	}

	[Fact]
	public void AnEnemyShootsOnlyWithinItsReachOnceEachFireRate()
	{
		Survivor(3);
		GameObject enemy = Enemy(0, 25, 20f, Bullet(100f));
		enemy.GetComponent<Mover>().enabled = false;
		enemy.GetComponent<Attackers>().fireRate = 1f;
		// With the mover off, the enemy stays at z 25, outside its reach of 20, so two seconds
		// bring no attack.
		Loop.Run(2f);
		Assert.False(Attackers.attack);
		Assert.Equal(100f, PlayerHealth.health);

		enemy.transform.position = new Vector3(0f, 0f, 15f);
		Loop.Run(2.5f);
		Assert.True(Attackers.attack);
		// A yaw of 180 degrees turns the enemy at z 15 to face negative z, toward the player.
		Assert.Equal(180f, enemy.transform.eulerAngles.y, 3);
		// Two and a half seconds at one shot per second land three hits of 5, taking 100 down to
		// 85.
		Assert.Equal(85f, PlayerHealth.health);
	}

	[Fact]
	public void AtNoHealthTheSurvivalFails()
	{
		Survivor(1);
		Enemy(0, 10, 20f, Bullet(100f)).GetComponent<Mover>().enabled = false;
		// One frame lets the scripts start before health drops to 10, which is two hits of 5 from
		// empty.
		Loop.Frame();
		PlayerHealth.health = 10f;
		Assert.True(Loop.RunUntil(() => gui.FailUI.activeSelf, 5f));
		Assert.True(PlayerHealth.health <= 0f);
		Assert.Equal(0f, general.HealthBar.fillAmount);
	}

	[Fact]
	public void TheShotWakesTheEnemiesHalfASecondLater()
	{
		Mission(13);
		At(0, 0, "Destination").tag = "destination";
		Level11 level11 = Make<Level11>();
		Level13 level13 = Make<Level13>();
		GameObject bullet = Bullet(30f);
		foreach (MonoBehaviour level in new MonoBehaviour[] { level11, level13 })
		{
			// Every public field whose name starts with enemy, in both level scripts, gets its own
			// sleeping enemy at z 100. All of them share one bullet template.
			foreach (var field in level.GetType().GetFields().Where(f => f.Name.StartsWith("enemy")))
			{
				GameObject enemy = Asleep(Enemy(0, 100, 20f, bullet));
				field.SetValue(level, enemy);
			}
		}
		Loop.Run(0.5f);
		Assert.True(level11.enemy2.GetComponent<Animation>().IsPlaying("Idle2"));
		Gun.shot = true;
		// Destroying enemy10 first makes the wake-up pass over a guard that is already gone.
		Object.Destroy(level13.enemy10);
		Loop.Run(0.4f);
		// The enemies are still asleep 0.4 seconds after the shot and awake by 0.6, so the wake-up
		// comes about half a second later.
		Assert.False(level13.enemy9.GetComponent<Attackers>().enabled);
		Loop.Run(0.2f);
		foreach (GameObject enemy in new[] { level11.enemy1, level11.enemy6, level13.enemy9 })
		{
			Assert.True(enemy.GetComponent<Attackers>().enabled && enemy.GetComponent<Mover>().enabled);
			Assert.Equal(1f, enemy.GetComponent<NavMeshAgent>().speed);
		}
		Loop.Run(1f);
		// Awake enemies walk from z 100 toward the destination at z 0, and a score of 60 then
		// completes scene 13.
		Assert.True(level13.enemy1.transform.position.z < 100f);

		General.score = 60;
		Loop.Frame();
		Assert.True(GuiScript.completed);
	}

	[Fact]
	public void OnceAGuardInRangeAttacksNoGuardWalksOn()
	{
		Mission(16);
		At(0, 0, "Destination").tag = "destination";
		Level11 level = Make<Level11>();
		GameObject bullet = Bullet(0f);
		GameObject[] guards = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Guards stand 5 apart along x at z 100. Only the guard at index 1, stored as enemy2,
			// has a reach of 90, so it can fire long before the rest come within 20.
			guards[i] = Asleep(Enemy(i * 5, 100, i == 1 ? 90f : 20f, bullet));
			typeof(Level11).GetField("enemy" + (i + 1)).SetValue(level, guards[i]);
		}
		Loop.Frame();
		Gun.shot = true;
		Assert.True(Loop.RunUntil(() => Attackers.attack, 20f));
		// One more frame lets the halt take effect. Positions taken then must not change over two
		// seconds, so every guard stops, not only the one firing.
		Loop.Frame();
		Vector3[] halted = guards.Select(guard => guard.transform.position).ToArray();
		Loop.Run(2f);
		Assert.Equal(halted, guards.Select(guard => guard.transform.position).ToArray());
	}

	[Fact]
	public void KillCountersCompleteTheirMissionsAndAnEmptyHealthBarFailsOne()
	{
		Mission(9);
		Level5 level5 = Make<Level5>();
		level5.GeneralScript = general.gameObject;
		Loop.Frame();
		// With GuiScript switched off after its first frame, completion is expected from Level5's
		// counting alone.
		gui.enabled = false;
		General.score = 90;
		Loop.Frame();
		// Score 90 leaves the counter at 1, and score 100 takes it to 0 with completion. The
		// counter is the number of kills still needed, at ten points each.
		Assert.Equal(1, Level5.counter);
		Assert.False(GuiScript.completed);
		General.score = 100;
		Loop.Frame();
		Assert.Equal(0, Level5.counter);
		Assert.True(GuiScript.completed);

		PlayerHealth.health = 0f;
		// Two frames are allowed for empty health to turn into a failed mission.
		Loop.Frame();
		Loop.Frame();
		Assert.True(GuiScript.failed);
	}

	[Fact]
	public void WavesSpawnEveryFiveSecondsAtTheirPointsInTurn()
	{
		Mission(14);
		Level9 level9 = Make<Level9>();
		Level9b level9b = Make<Level9b>();
		spawnerstatic statics = Make<spawnerstatic>();
		GameObject killer = Loop.Prefab(At(0, 0, "Killer"));
		killer.tag = "Enemy";
		killer.AddComponent<Animation>();
		level9.killers = level9b.killers = statics.enemyspawn = killer;
		level9.points = level9b.points = Enumerable.Range(0, 7).Select(i => At(i, 100)).ToArray();
		statics.points = level9.points.Take(5).ToArray();
		Loop.Frame();
		gui.enabled = false;
		Loop.Run(5f);
		// Five seconds on, the first killer stands at point 0, and its template's animation stays
		// idle.
		Assert.Equal(0f, GameObject.FindGameObjectWithTag("Enemy").transform.position.x);
		Assert.False(killer.GetComponent<Animation>().IsPlaying("RunForward"));
		// The counter reads 1 after the first wave and is still 1 thirty seconds later.
		Assert.Equal(0, level9.counter - 1);
		Loop.Run(30f);
		Assert.Equal(1, level9.counter);
		Assert.Equal(1, level9b.counter);

		General.score = 30;
		Loop.Frame();
		// Score 30 leaves 7 for Level9 and 17 for Level9b at ten points a kill, giving targets of
		// 100 and 200.
		Assert.Equal(7, Level9.remaining);
		Assert.Equal(17, Level9b.remaining);
		Assert.True(GuiScript.completed);
		// With Level9b off and the flag cleared, a score of 90 is not enough; 100 completes the
		// mission, where Level9's count reaches 0.
		level9b.enabled = false;
		GuiScript.completed = false;
		General.score = 90;
		Loop.Frame();
		Assert.False(GuiScript.completed);
		General.score = 100;
		Loop.Frame();
		Assert.True(GuiScript.completed);
	}

	[Fact]
	public void TheSniperFiresItsVolleyAtTheFirstContactAndTheMissionFailsThreeSecondsLater()
	{
		Survivor(4);
		AttackersSniper sniper = At(0, 20, "Sniper").AddComponent<AttackersSniper>();
		SphereCollider sphere = sniper.gameObject.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 3f;
		sniper.rayCastEmitter = sniper.transform;
		sniper.bullet = Bullet(0f);
		Loop.Blank(sniper);
		gun.bullet = PlayersBullet();
		Loop.Run(1f);
		Assert.False(AttackersSniper.escape);
		gun.Fire();
		Loop.Frame();
		// One shot and one frame raise escape and start FireGun on the sniper's enemy.
		Assert.True(AttackersSniper.escape);
		Assert.True(sniper.enemy.GetComponent<Animation>().IsPlaying("FireGun"));
		// The fail screen is absent 2.9 seconds after that frame and shown by 3.3, so it comes
		// after about three seconds.
		Loop.Run(2.9f);
		Assert.False(gui.FailUI.activeSelf);
		Loop.Run(0.4f);
		Assert.True(gui.FailUI.activeSelf);
	}

	[Fact]
	public void APlayersBulletKillsAnEnemyWithEnemyHealth()
	{
		Mission(3);
		gun.bullet = PlayersBullet();
		GameObject enemy = At(0, 10, "Enemy");
		enemy.AddComponent<SphereCollider>();
		EnemyHealth health = enemy.AddComponent<EnemyHealth>();
		int killed = EnemyHealth.counter;
		// A trigger sits at the enemy's own spot, and the shot is still expected to kill the
		// enemy.
		GameObject stone = At(0, 10);
		stone.AddComponent<SphereCollider>().isTrigger = true;
		Loop.Frame();
		// The destroyed-equals-null rule lets the enemy itself be asserted: it reads false once
		// destroyed.
		Assert.True(enemy);
		gun.Fire();
		Loop.Frame();
		Assert.False(enemy);
		Assert.Equal(killed + 1, EnemyHealth.counter);
		Assert.True(EnemyHealth.dead);
	}
}
