/*
 * Drives the intro camera, the slow-motion bullet scripts, the camera shake, the rotating scenery
 * and the player view frame by frame, asserting on active states, transforms and static flags.
 * Each test creates objects with At and Make, fills the public fields the script reads, and passes
 * the scripts to Loop.Blank. It then advances with Loop.Frame, Loop.Run or Loop.RunUntil before
 * checking results. Shared statics such as Gun.shot, General.score and GuiScript.completed are
 * written directly to reach the branches under test.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class IntroTests : Scene
{
	[Fact]
	public void BulletCameraAndIntro()
	{
		GameObject flyer = At(0, -30, "IntroCamera");
		CameraMover intro = flyer.AddComponent<CameraMover>();
		intro.cameraa = flyer;
		intro.player = At(0, 0, "Player");
		TouchGuiDelay touch = Make<TouchGuiDelay>();
		Loop.Blank(intro, touch);
		// The touch system starts off so its return can be timed: still off at 0.4 seconds and on
		// by 0.6 seconds, so the delay lies between them.
		touch.touchSystem.SetActive(false);
		Loop.Frame();
		Assert.False(intro.player.activeSelf);
		Assert.False(intro.canvas1.activeSelf);
		Loop.Run(0.4f);
		Assert.False(touch.touchSystem.activeSelf);
		Loop.Run(0.2f);
		Assert.True(touch.touchSystem.activeSelf);
		// Over that time the flyer has moved from z = -30 to between -24 and -22, which is 6 to 8
		// units in about 0.6 seconds.
		Assert.InRange(flyer.transform.position.z, -24f, -22f);

		// RunUntil is true only if the flyer is deactivated within 3 seconds. Its end brings back
		// the player, the gun and both canvases.
		Assert.True(Loop.RunUntil(() => !flyer.activeSelf, 3f));
		Assert.True(intro.player.activeSelf && intro.playergun.activeSelf);
		Assert.True(intro.canvas1.activeSelf && intro.canvas2.activeSelf);
	}

	[Fact]
	public void TheSlowMotionBulletCountsItsDistanceUpAfterTheShot()
	{
		Mission(3);
		Leve1_part2 bullet = Make<Leve1_part2>();
		bullet.target = At(0, 100);
		bullet.player = player;
		Loop.Blank(bullet);
		Loop.Run(1f);
		// Before the shot, time is slowed to 0.05 and the distance text stays at "0.00". Setting
		// Gun.shot starts the count.
		Assert.Equal(0.05f, Time.timeScale);
		Assert.Equal("0.00", bullet.bulletdistance.text);
		Gun.shot = true;
		Loop.Run(2f);
		// Two runs later the counter reads about 50. It stops between 100 and 101 with the target
		// 100 ahead, so counting ends at the target's distance.
		Assert.InRange(float.Parse(bullet.bulletdistance.text), 48f, 52f);
		Loop.Run(4f);
		Assert.InRange(bullet.initial, 100f, 101f);
		// A score of 10 is enough for Leve1_part2 to raise GuiScript.completed within one frame
		// while gui is disabled.
		General.score = 10;
		gui.enabled = false;
		Loop.Frame();
		Assert.True(GuiScript.completed);
	}

	[Fact]
	public void AtTheShotTheSoldiersAimAndTheBulletCounterStarts()
	{
		Mission(4);
		Level4_Part2 four = Make<Level4_Part2>();
		Level6_Part2 six = Make<Level6_Part2>();
		four.target = six.target = At(0, 30);
		four.player = six.player = player;
		Loop.Blank(four, six);
		Loop.Frame();
		gui.enabled = false;
		Assert.True(six.soldier2.GetComponent<Animation>().IsPlaying("Idle"));
		// Both counters start from 7, and six's reaches about 10 one second after the shot. Four's
		// text always mirrors its value with two decimals.
		four.initial = six.initial = 7f;
		Gun.shot = true;
		Loop.Run(1f);
		Assert.True(four.soldier.GetComponent<Animation>().IsPlaying("IdleAim"));
		Assert.True(six.soldier2.GetComponent<Animation>().IsPlaying("IdleAim"));
		Assert.InRange(six.initial, 9.5f, 10.5f);
		Assert.Equal(four.initial.ToString("F2"), four.bulletdistance.text);

		// With both scripts running, score 20 completes the level. Once four is disabled, 20 no
		// longer does and 30 does, so Level6_Part2's threshold lies above 20 and at most 30.
		General.score = 20;
		Loop.Frame();
		Assert.True(GuiScript.completed);
		GuiScript.completed = false;
		four.enabled = false;
		Loop.Frame();
		Assert.False(GuiScript.completed);
		General.score = 30;
		Loop.Frame();
		Assert.True(GuiScript.completed);
	}

	[Fact]
	public void TheCameraShakesUntilTheShakeRunsOut()
	{
		CameraSHake shaker = Make<CameraSHake>();
		Loop.Blank(shaker);
		// With shake 1 and decreasefactor 2, the shake runs out after 1 / 2 = 0.5 seconds. Each
		// offset is at most shakeamount (0.5), and after it reaches 0 the camera stays put.
		shaker.shakeamount = 0.5f;
		shaker.decreasefactor = 2f;
		shaker.shake = 1f;
		Loop.Frame();
		Vector3 jolt = shaker.camera1.transform.localPosition;
		Assert.InRange(jolt.magnitude, 0.0001f, 0.5f);
		Loop.Run(0.5f);
		Assert.Equal(0f, shaker.shake);
		Vector3 still = shaker.camera1.transform.localPosition;
		Loop.Run(0.5f);
		Assert.Equal(still, shaker.camera1.transform.localPosition);
	}

	[Fact]
	public void TheSceneryTurnsAndTheCharactersSucceedOnceGone()
	{
		GunsRotation guns = Make<GunsRotation>();
		Rotate_helicoptor rotor = Make<Rotate_helicoptor>();
		LevelCharacters characters = Make<LevelCharacters>();
		Loop.Blank(characters);
		Loop.Run(1f);
		// In one second the guns turn 30 degrees about y. The rotor turns 1200 degrees about z,
		// read back wrapped as 1200 % 360 = 120.
		Assert.Equal(30f, guns.transform.eulerAngles.y, 2);
		Assert.Equal(1200f % 360f, rotor.transform.eulerAngles.z, 2);
		Assert.False(LevelCharacters.success);
		// LevelCharacters.success is raised on the first frame after the characters object is
		// inactive.
		characters.characters.SetActive(false);
		Loop.Frame();
		Assert.True(LevelCharacters.success);
	}

	[Fact]
	public void ThePlayerLooksAtItsTargetOnceAtStart()
	{
		PlayerView view = At(0, 0).AddComponent<PlayerView>();
		view.Target = At(10, 0);
		Loop.Frame();
		// A target at x = 10 from the origin gives a yaw of 90. Moving it behind the player leaves
		// the yaw at 90, so the view turns only at start.
		Assert.Equal(90f, view.transform.eulerAngles.y, 3);
		view.Target.transform.position = new Vector3(0f, 0f, -10f);
		Loop.Frame();
		Assert.Equal(90f, view.transform.eulerAngles.y, 3);
	}
}
