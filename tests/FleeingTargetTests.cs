/*
 * Runs each fleeing-target mission script through its course. A test builds the scene with Mission
 * and wires Walker bodies, points and tagged triggers into the level script's public fields. It
 * then advances time and checks speeds, animations, static escape flags and the fail or complete
 * screens. The shot is given by setting Gun.shot directly, and most scripts are expected to react
 * about half a second later. An escape is forced by moving the level object or target near its
 * destination. The escaped body then goes inactive, and the fail screen follows within 0.3
 * seconds. General.score is set by hand to reach each mission's completion.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class FleeingTargetTests : Scene
{
	/// <summary>
	/// A tagged trigger sphere of radius 1; the scripts react to tags such as stopper, stop and
	/// over.
	/// </summary>
	static GameObject Trigger(string tag, float x, float z)
	{
		GameObject trigger = At(x, z, tag);
		trigger.tag = tag;
		SphereCollider sphere = trigger.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 1f;
		return trigger;
	}

	static bool Playing(GameObject body, string clip) => body.GetComponent<Animation>().IsPlaying(clip);

	[Fact]
	public void FleeingTargets()
	{
		Mission(3);
		Level1 level = Make<Level1>();
		level.target = Walker(0, 40, 20, 40);
		level.target.GetComponent<BezierMover>().speed = 4f;
		level.destination = At(20, 40);
		Loop.Run(3f);
		// After three seconds the target is partway along its walk to x 20 and has not yet
		// escaped.
		Assert.InRange(level.target.transform.position.x, 7f, 13f);
		Assert.False(Level1.escape);
		Assert.True(Loop.RunUntil(() => Level1.escape, 4f));
		// Escaping deactivates the target. The fail screen follows 0.3 seconds later, and Level2
		// stays locked.
		Assert.False(level.target.activeSelf);
		Loop.Run(0.3f);
		Assert.True(gui.FailUI.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
	}

	[Fact]
	public void TheGirlRunsHalfASecondAfterTheShotAndFailsNearHerTarget()
	{
		Mission(5);
		GameObject girl = Walker(0, 40, 0, 100);
		Level02Walk walk = girl.AddComponent<Level02Walk>();
		walk.Girl = girl;
		// The girl's target point lies 12 units along her path.
		walk.Target = At(0, 52);
		Loop.Run(1.1f);
		// She walks at speed 1 before the shot and runs at 2 after it.
		Assert.Equal(1f, Speed(girl));
		Assert.True(Playing(girl, "walk"));
		Gun.shot = true;
		Loop.Run(1f);
		Assert.Equal(2f, Speed(girl));
		Assert.True(Playing(girl, "run"));
		Assert.True(Loop.RunUntil(() => Level02Walk.escape, 6f));
		Assert.False(girl.activeSelf);
		Loop.Run(0.3f);
		Assert.True(gui.FailUI.activeSelf);
	}

	[Fact]
	public void AfterTheEscapeTheCarLeavesAndAStopperHaltsItAndFailsTheGirl()
	{
		Mission(5);
		GameObject girl = Walker(30, 10, 30, 10);
		Level02Walk walk = girl.AddComponent<Level02Walk>();
		walk.Girl = girl;
		walk.Target = At(0, 90);
		GameObject car = Walker(0, 0, 0, 100);
		car.GetComponent<BezierMover>().enabled = false;
		cars driver = car.AddComponent<cars>();
		driver.vehicel = car;
		driver.bitch = At(0, 0);
		driver.bitch.SetActive(false);
		Loop.Frame();
		Assert.False(car.GetComponent<BezierMover>().enabled);
		// Raising Level02Walk.escape by hand starts the car's path at speed 10 on the next frame.
		Level02Walk.escape = true;
		Loop.Frame();
		Assert.True(car.GetComponent<BezierMover>().enabled);
		Assert.Equal(10f, Speed(car));

		Level02Walk.escape = false;
		Trigger("stopper", 0, 10);
		// Within 1.5 seconds the car reaches the stopper at z 10 and halts. It raises the static
		// walk flag and activates the object the driver holds hidden.
		Loop.Run(1.5f);
		Assert.False(car.GetComponent<BezierMover>().enabled);
		Assert.True(cars.walkBitch);
		Assert.True(driver.bitch.activeSelf);

		// Putting the girl on the stopper fails her: escape is raised and she is deactivated.
		girl.transform.position = new Vector3(0f, 0f, 10f);
		Loop.Frame();
		Assert.True(Level02Walk.escape);
		Assert.False(girl.activeSelf);
	}

	[Fact]
	public void InTheCrowdTheTargetMustFallFirst()
	{
		Mission(6);
		Level3 level = At(0, 0).AddComponent<Level3>();
		level.target = Walker(0, 40, 20, 40);
		level.crowd1 = Walker(2, 40, 20, 40);
		level.crowd1.GetComponent<BezierMover>().enabled = false;
		level.there = At(50, 0);
		Crowd crowd = Make<Crowd>();
		crowd.crowds = Walker(4, 40, 20, 40);
		Loop.Frame();
		gui.enabled = false;
		Loop.Run(1.1f);
		Assert.Equal(0.5f, Speed(crowd.crowds));
		Assert.True(Playing(level.target, "walk"));
		Gun.shot = true;
		// Half a second after the shot, crowd1 and the target run at 2 and the crowd at 2.5, up
		// from 0.5.
		Loop.Run(0.5f);
		Assert.True(level.crowd1.GetComponent<BezierMover>().enabled);
		Assert.Equal(2f, Speed(level.crowd1));
		Assert.Equal(2f, Speed(level.target));
		Assert.Equal(2.5f, Speed(crowd.crowds));

		// A score of 10 while the target is still up fails the mission.
		General.score = 10;
		Loop.Run(0.5f);
		Assert.True(GuiScript.failed);

		// The escape check reads the Level3 object's own position, so placing it 2 units from
		// there raises escape.
		level.transform.position = new Vector3(50f, 0f, 2f);
		Loop.Run(0.5f);
		Assert.True(Level3.escape);
		Assert.False(level.target.activeSelf);
		Loop.Run(0.3f);
		Assert.True(gui.FailUI.activeSelf);
	}

	[Fact]
	public void TheCarsSpeedUpAfterTheShot()
	{
		Mission(4);
		Level4 level4 = Make<Level4>();
		level4.car = Walker(0, 0, 0, 100);
		level4.destination = At(0, 500);
		Level10 level10 = Make<Level10>();
		level10.car1 = Walker(0, 0, 0, 100);
		level10.car2 = Walker(1, 0, 0, 100);
		level10.car3 = Walker(2, 0, 0, 100);
		level10.Destinaton = At(0, 500);
		Level7a level7a = Make<Level7a>();
		level7a.car = Walker(0, 0, 0, 100);
		level7a.destination = At(0, 500);
		Loop.Frame();
		Gun.shot = true;
		// Just after the shot, Level4's and Level7a's cars still stand at 0 while Level10's car3
		// already moves at 4. By 0.6 seconds the first two run at 3 and 2.5.
		Loop.Run(0.4f);
		Assert.Equal(0f, Speed(level4.car));
		Assert.Equal(0f, Speed(level7a.car));
		Assert.Equal(4f, Speed(level10.car3));
		Loop.Run(0.2f);
		Assert.Equal(3f, Speed(level4.car));
		Assert.Equal(2.5f, Speed(level7a.car));

		// Level7a's object one unit from its destination fails the mission, and a score of 10 then
		// completes it as well.
		level7a.transform.position = new Vector3(0f, 0f, 499f);
		Loop.Frame();
		Assert.True(GuiScript.failed);
		General.score = 10;
		Loop.Frame();
		Assert.True(GuiScript.completed);
	}

	/// <summary>
	/// Each row gives the scene, the escape radius and the score that completes it.
	/// </summary>
	[Theory]
	[InlineData(12, 2f, 20)]
	[InlineData(15, 15f, 10)]
	public void TheCarRunsHalfASecondAfterTheShotAndEscapesWithinItsRadius(int scene, float near, int complete)
	{
		Mission(scene);
		Level7 level = Make<Level7>();
		level.car = Walker(0, 0, 0, 100);
		level.destination = At(0, 100);
		Loop.Frame();
		gui.enabled = false;
		Loop.Run(1.1f);
		Gun.shot = true;
		Loop.Run(1f);
		Assert.Equal(2.5f, Speed(level.car));
		// One kill short, 10 points below, does not complete the mission; the full score does.
		General.score = complete - 10;
		Loop.Run(0.5f);
		Assert.False(GuiScript.completed);
		General.score = complete;
		Loop.Run(0.5f);
		Assert.True(GuiScript.completed);

		// The level object sits half a unit outside the radius, then half a unit inside. For scene
		// 12 that is z 97.5, 2.5 away, then z 98.5, 1.5 away.
		level.transform.position = new Vector3(0f, 0f, 100f - near - 0.5f);
		Loop.Run(0.5f);
		Assert.False(Level7.escape);
		level.transform.position = new Vector3(0f, 0f, 100f - near + 0.5f);
		Loop.Run(0.5f);
		Assert.True(Level7.escape);
	}

	// Mission 10's two runners, 50 units from their destination
	(Level6, Level8) Runners()
	{
		Mission(10);
		Level6 level6 = Make<Level6>();
		level6.person1 = Walker(0, 0, 0, 100);
		level6.destination = At(0, 50);
		Level8 level8 = Make<Level8>();
		level8.person1 = Walker(0, 0, 0, 100);
		level8.destination = At(0, 50);
		return (level6, level8);
	}

	[Fact]
	public void TheRunnersSpeedUpAtThePollAfterTheShotWhateverTheInspectorDelay()
	{
		(Level6 level6, Level8 level8) = Runners();
		// A 5-second inspector delay is set, yet the speed-up is expected within half a second of
		// the shot.
		level6.delay = level8.delay = 5f;
		Loop.Run(1.1f);
		Assert.True(Playing(level8.person1, "run"));
		Gun.shot = true;
		Loop.Run(0.5f);
		// After the shot the Level6 runner moves at 3 and the Level8 runner at 2. The Level8
		// runner already played run before the shot.
		Assert.Equal(3f, Speed(level6.person1));
		Assert.Equal(2f, Speed(level8.person1));
		Assert.True(Playing(level6.person1, "run"));
	}

	[Fact]
	public void TheRunnersEscapeNearTheDestination()
	{
		(Level6 level6, Level8 level8) = Runners();
		// Placing both level objects 2 units from their destination at z 50 is enough to escape
		// within 1.1 seconds.
		level6.transform.position = new Vector3(0f, 0f, 48f);
		level8.transform.position = new Vector3(0f, 0f, 48f);
		Loop.Run(1.1f);
		Assert.True(Level6.escape);
		Assert.True(Level8.escape);
		Loop.Run(0.3f);
		Assert.True(gui.FailUI.activeSelf);
	}

	[Fact]
	public void TheBikeSpeedsUpAfterTheShotAndFallsWithTheRider()
	{
		Mission(8);
		Level9a level = Make<Level9a>();
		GameObject bike = Walker(0, 0, 0, 100);
		bike.AddComponent<Rigidbody>();
		level.bike = bike;
		level.target = At(0, 0);
		level.destination = At(0, 100);
		Bike wheels = bike.AddComponent<Bike>();
		wheels.bike = bike;
		Loop.Blank(wheels);
		Loop.Run(1.1f);
		Gun.shot = true;
		Loop.Run(1f);
		Assert.Equal(4f, Speed(bike));
		// Each frame turns tire2 another 8 degrees about x, wrapped into 0 to 360, so a reading of
		// 356 becomes 4.
		float turned = wheels.tire2.transform.localEulerAngles.x;
		Loop.Frame();
		Assert.Equal((turned + 8f) % 360f, wheels.tire2.transform.localEulerAngles.x, 3);

		// With the target 5 units from the destination, it escapes and goes inactive, and the bike
		// is left with a mass of 100.
		level.target.transform.position = new Vector3(0f, 0f, 95f);
		Loop.Run(0.5f);
		Assert.True(Level9a.escape);
		Assert.False(level.target.activeSelf);
		Assert.Equal(100f, bike.GetComponent<Rigidbody>().mass);

		// A score of 10 stops the bike's path and lets it fall under gravity.
		General.score = 10;
		Loop.Frame();
		Assert.False(bike.GetComponent<BezierMover>().enabled);
		Assert.True(bike.GetComponent<Rigidbody>().useGravity);
	}

	Level12 CarToTheStop()
	{
		// The car drives from z 0 to z 20 at speed 4, passing a stop trigger at z 10. The Target
		// stays hidden at z 20 until it is let out.
		Mission(17);
		GameObject car = Walker(0, 0, 0, 20);
		car.GetComponent<BezierMover>().speed = 4f;
		Level12 level = car.AddComponent<Level12>();
		level.car = car;
		level.Dummy = At(0, 0);
		level.Target = Walker(0, 20, 0, 40);
		level.Target.SetActive(false);
		level.destination = At(0, 40);
		Trigger("stop", 0, 10);
		return level;
	}

	[Fact]
	public void AtTheStopTheCarLetsOutTheTargetWhoRunsAfterTheShot()
	{
		Level12 level = CarToTheStop();
		// Within three seconds the car has halted at the stop, hidden Dummy and shown Target. The
		// Target walks at 2 and runs half a second after the shot.
		Loop.Run(3f);
		Assert.False(level.car.GetComponent<BezierMover>().enabled);
		Assert.False(level.Dummy.activeSelf);
		Assert.True(level.Target.activeSelf);
		Assert.Equal(2f, Speed(level.Target));
		Gun.shot = true;
		Loop.Run(0.5f);
		Assert.True(Playing(level.Target, "run"));
	}

	[Fact]
	public void TheTargetLetOutAtTheStopFailsMission17AtTheDestination()
	{
		Level12 level = CarToTheStop();
		// Left alone, the Target reaches the destination at z 40 within 20 seconds, escapes and
		// fails the mission.
		Assert.True(Loop.RunUntil(() => Level12.escape, 20f));
		Assert.False(level.Target.activeSelf);
		Loop.Run(0.3f);
		Assert.True(gui.FailUI.activeSelf);
	}

	[Fact]
	public void TargetsBoardTheirCarsAndTheFirstCarFailsTheMissionAtTheEnd()
	{
		Mission(19);
		Level14First first = Walker(0, 0, 0, 100).AddComponent<Level14First>();
		Level14Second second = Walker(10, 0, 10, 100).AddComponent<Level14Second>();
		Level14Third third = Walker(20, 0, 20, 100).AddComponent<Level14Third>();
		first.car = first.gameObject;
		second.car = second.gameObject;
		third.car = third.gameObject;
		first.carpoint = At(0, 0);
		second.carpoint = At(10, 0);
		third.carpoint = At(20, 0);
		// The targets start 20, 30 and 2 units from their car points, so only the third is close
		// enough to board on the first frame.
		first.target = Walker(0, 20, 0, 0);
		second.target = Walker(10, 30, 10, 0);
		third.target = Walker(20, 2, 20, 0);
		first.endpoint = At(0, 50);
		Loop.Blank(first, second, third);
		foreach (MonoBehaviour script in new MonoBehaviour[] { first, second, third }) script.GetComponent<BezierMover>().enabled = false;
		Trigger("over", 20, 30);
		// After one frame the third target has boarded: it is hidden, its dummy shown and its car
		// moving, while the second car still waits.
		Loop.Frame();
		Assert.False(third.target.activeSelf);
		Assert.True(third.dummy.activeSelf);
		Assert.True(third.car.GetComponent<BezierMover>().enabled);
		Assert.False(second.car.GetComponent<BezierMover>().enabled);

		Gun.shot = true;
		Loop.Run(1.1f);
		// After the shot the second target runs at 6 and its car at 7, while the first target and
		// car move at 4.
		Assert.Equal(6f, Speed(second.target));
		Assert.Equal(7f, Speed(second.car));
		Assert.Equal(4f, Speed(first.target));
		Assert.Equal(4f, Speed(first.car));
		// The third car vanishes at the over trigger without raising escape. Only the first car
		// raises it, at its endpoint at z 50, after its target has boarded.
		Assert.True(Loop.RunUntil(() => !third.car.activeSelf, 5f));
		Assert.False(Level14First.escape);
		Assert.True(Loop.RunUntil(() => !first.target.activeSelf, 5f));
		Assert.True(first.dummy.activeSelf);
		Assert.True(Loop.RunUntil(() => Level14First.escape, 15f));
		Loop.Run(0.3f);
		Assert.True(gui.FailUI.activeSelf);
	}

	[Fact]
	public void TheFirstCarFailsMission19AtTheOverTrigger()
	{
		Mission(19);
		Level14First first = Walker(0, 0, 0, 100).AddComponent<Level14First>();
		first.car = first.gameObject;
		first.carpoint = At(0, 0);
		first.target = At(50, 0);
		first.endpoint = At(0, 500);
		Loop.Blank(first);
		// Here the over trigger at z 20 lies on the first car's own path, so the car escapes there
		// long before its endpoint at z 500.
		Trigger("over", 0, 20);
		Assert.True(Loop.RunUntil(() => !first.car.activeSelf, 10f));
		Assert.True(Level14First.escape);
		Loop.Run(0.3f);
		Assert.True(gui.FailUI.activeSelf);
	}

	[Fact]
	public void WoundedTargetsSlowDownAndFillTheirBars()
	{
		Mission(20);
		Level15 level15 = Make<Level15>();
		Enemies enemies = Make<Enemies>();
		level15.target = Walker(0, 0, 0, 100);
		enemies.target = Walker(0, 0, 0, 100);
		level15.destination = enemies.destination = At(0, 100);
		Loop.Blank(level15, enemies);
		Loop.Run(1.1f);
		Assert.Equal(4f, Speed(level15.target));
		foreach (GameObject target in new[] { level15.target, enemies.target })
		{
			// 100 damage slows both targets from 4 to 2.5 and leaves the bar at 0.8, so full
			// health is 500 (400 / 500).
			target.GetComponent<DamageManager>().ApplyDamage(100f);
		}
		Loop.Run(0.5f);
		Assert.Equal(2.5f, Speed(level15.target));
		Assert.Equal(2.5f, Speed(enemies.target));
		Assert.Equal(0.8f, enemies.EnemyHealth.fillAmount);
		foreach (GameObject target in new[] { level15.target, enemies.target })
		{
			// 250 more makes 350 damage in all, giving speed 2 and a bar of 150 / 500 = 0.3.
			target.GetComponent<DamageManager>().ApplyDamage(250f);
		}
		Loop.Run(0.5f);
		Assert.Equal(2f, Speed(level15.target));
		Assert.Equal(2f, Speed(enemies.target));
		Assert.Equal(0.3f, level15.EnemyHealth.fillAmount, 3);

		level15.transform.position = enemies.transform.position = new Vector3(0f, 0f, 99f);
		Loop.Run(0.5f);
		Assert.True(Level15.escape);
		Assert.True(Enemies.escape);
	}

	[Fact]
	public void TheConvoyFailsTheMissionNearItsDestination()
	{
		Mission(20);
		Level20 level = Make<Level20>();
		level.car1 = Walker(0, 0, 0, 100);
		level.car2 = Walker(1, 0, 1, 100);
		level.car3 = Walker(2, 0, 2, 100);
		level.Destinaton = At(0, 20);
		Loop.Frame();
		Gun.shot = true;
		Loop.Run(3f);
		Assert.Equal(4f, Speed(level.car2));
		Assert.False(GuiScript.failed);
		// Car1 vanishes within two more seconds and car3 with it, and the fail screen comes within
		// 3.5 seconds after that.
		Assert.True(Loop.RunUntil(() => !level.car1.activeSelf, 2f));
		Assert.False(level.car3.activeSelf);
		Loop.Run(3.5f);
		Assert.True(gui.FailUI.activeSelf);
	}
}
