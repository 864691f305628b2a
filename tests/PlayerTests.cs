/*
 * Covers the player-side scripts: movement and crouching on a CharacterController, the free
 * camera, the HPNew bars with their static curHp and curMana, PlayerStatsV2 health and death,
 * position saving, bottle collecting, prefs wiping, level reset, and the bord and Mert helpers.
 * Timed checks count frames, and the dig test works out to about 75 frames for 1.5 seconds. Keys
 * are held with Host.Press until Host.Release, while Tap is a single press.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
	[Fact]
	public void DigClipGetsANewRandomSpeedEveryOneAndAHalfSeconds()
	{
		Animation dig = Add<Animation>();
		dig.gameObject.AddComponent<AnimationSpeed>();
		Host.Frame();
		// The first frame picks a speed between 0.4 and 1.1. It holds for 74 more frames and has
		// changed by frame 76, so 1.5 seconds comes to about 75 frames.
		float first = dig["dig"].speed;
		Assert.InRange(first, 0.4f, 1.1f);
		Host.Frames(74);
		Assert.Equal(first, dig["dig"].speed);
		Host.Frames(2);
		Assert.NotEqual(first, dig["dig"].speed);
	}

	[Fact]
	public void HoldingCCrouchesToHalfHeightWithTheBottomLevel()
	{
		CharacterController body = Add<CharacterController>();
		body.transform.position = new Vector3(0, 1, 0);
		body.gameObject.AddComponent<CrouchHeight>();
		// Holding C lowers the 2-unit controller to 1 and its centre from 1 to 0.5, so the bottom
		// stays at 0 (1 − 2/2 = 0.5 − 1/2). 200 frames are enough to get there, and releasing C
		// returns both values.
		Host.Press(KeyCode.C);
		Host.Frames(200);
		Assert.Equal(1, body.height, 3);
		Assert.Equal(0.5f, body.transform.position.y, 3);
		Host.Release(KeyCode.C);
		Host.Frames(200);
		Assert.Equal(2, body.height, 3);
		Assert.Equal(1, body.transform.position.y, 3);
	}

	static CharacterMotor Runner(float y)
	{
		CharacterController body = Add<CharacterController>("Player");
		body.transform.position = new Vector3(0, y, 0);
		body.gameObject.AddComponent<SprintAndCrouch>();
		return body.gameObject.AddComponent<CharacterMotor>();
	}

	[Fact]
	public void ShiftSprintsAndCCrouches()
	{
		// Walking speed is 7, rising to 13 while Shift is held on the ground and dropping to 3
		// while crouched.
		CharacterMotor motor = Runner(1);
		Host.Frame();
		Assert.Equal(7, motor.movement.maxForwardSpeed);
		Host.Press(KeyCode.LeftShift);
		Host.Frame();
		Assert.Equal(13, motor.movement.maxForwardSpeed);
		Host.Release(KeyCode.LeftShift);
		Host.Press(KeyCode.C);
		Host.Frames(200);
		Assert.Equal(3, motor.movement.maxForwardSpeed);
		Assert.Equal(1, motor.GetComponent<CharacterController>().height, 3);
	}

	[Fact]
	public void NoSprintInTheAirAndCrouchWinsOverSprint()
	{
		// At y 5 the body is off the ground, so RightShift leaves the speed at 7. Back on the
		// ground with C and Shift both held, crouch's 3 wins.
		CharacterMotor motor = Runner(5);
		Host.Press(KeyCode.RightShift);
		Host.Frame();
		Assert.Equal(7, motor.movement.maxForwardSpeed);
		motor.transform.position = new Vector3(0, 1, 0);
		Host.Press(KeyCode.C);
		Host.Frame();
		Assert.Equal(3, motor.movement.maxForwardSpeed);
	}

	[Fact]
	public void MouseTurnsTheFreeCameraAndAxesMoveItAlongTheView()
	{
		FlyThrough camera = Add<FlyThrough>();
		// One frame of Mouse X 6 turns the camera a quarter turn to face +x. 50 frames of Vertical
		// 1 then move it 15 along x and none along z.
		Host.SetAxis("Mouse X", 6);
		Host.Frame();
		Host.SetAxis("Mouse X", 0);
		Host.SetAxis("Vertical", 1);
		Host.Frames(50);
		Assert.Equal(15, camera.transform.position.x, 3);
		Assert.Equal(0, camera.transform.position.z, 3);
		Host.SetAxis("Vertical", 0);
		// Two frames of Mouse Y 10 pitch the camera to 90, with forward pointing straight up.
		Host.SetAxis("Mouse Y", 10);
		Host.Frames(2);
		Assert.Equal(90, camera.rotationY);
		Assert.Equal(1, camera.transform.forward.y, 3);
	}

	[Fact]
	public void ManaBarKeysAndHealing()
	{
		// Both statics are set before the component exists. Its first frame raises curMana from 50
		// to 100 and leaves curHp at 300.
		HPNew.curHp = 300;
		HPNew.curMana = 50;
		HPNew bars = Add<HPNew>(setup: h => { h.ManaBarTexture = new Texture2D(1, 1) { name = "mana" }; h.HpBarTexture = new Texture2D(1, 1) { name = "hp" }; });
		Host.Frame();
		Assert.Equal(100, HPNew.curMana);
		// The mana bar is 330 wide at 100 mana and the hp bar 100 wide at 300 hp, so 270 hp draws
		// 90.
		Assert.Equal(330, Host.Drawn.Find(d => d.text == "mana").rect.width);
		Assert.Equal(100, Host.Drawn.Find(d => d.text == "hp").rect.width);
		// Three H taps and one M tap together take 30 from curHp and 10 from curMana.
		for (int i = 0; i < 3; i++) Tap(KeyCode.H);
		Tap(KeyCode.M);
		Assert.Equal(270, HPNew.curHp);
		Assert.Equal(90, Host.Drawn.Find(d => d.text == "hp").rect.width, 3);
		Assert.Equal(90, HPNew.curMana);
		// Datik subtracts its argument (90 − 25 = 65). PodHeal adds 30 below 70 (65 to 95).
		// RespawnBar sets 100.
		bars.SendMessage("Datik", 25f);
		Assert.Equal(65, HPNew.curMana);
		bars.SendMessage("PodHeal");
		Assert.Equal(95, HPNew.curMana);
		bars.SendMessage("RespawnBar");
		Assert.Equal(100, HPNew.curMana);
	}

	[Fact]
	public void HealingAddsThirtyBelowSeventyElseSetsAHundred()
	{
		PlayerStatsV2 stats = Add<PlayerStatsV2>();
		HPNew bars = stats.gameObject.AddComponent<HPNew>();
		HPNew.curMana = 69;
		stats.Health = 69;
		// 69 is below 70, so both heals add 30 to reach 99. From 71, adding 30 would give 101, so
		// both heals set 100 instead.
		bars.SendMessage("PodHeal");
		stats.SendMessage("PodHil");
		Assert.Equal(99, HPNew.curMana);
		Assert.Equal(99, stats.Health);
		HPNew.curMana = 71;
		stats.Health = 71;
		bars.SendMessage("PodHeal");
		stats.SendMessage("PodHil");
		Assert.Equal(100, HPNew.curMana);
		Assert.Equal(100, stats.Health);
	}

	[Fact]
	public void PlayerDiesAtZeroHealthAndRespawnsWithMaxHealth()
	{
		PlayerStatsV2 stats = Add<PlayerStatsV2>();
		Host.Frame();
		// Health starts at 100: 60 leaves 40, and the next 40 reaches zero and sets playerIsDead.
		// RespawnStats then restores 100.
		stats.SendMessage("ApplyDammage", 60);
		Assert.Equal(40, stats.Health);
		Assert.False(RespawnMenuV2.playerIsDead);
		stats.SendMessage("ApplyDammage", 40);
		Assert.True(RespawnMenuV2.playerIsDead);
		stats.SendMessage("RespawnStats");
		Assert.Equal(100, stats.Health);
	}

	[Fact]
	public void KSavesThePositionOncePerLoadAndStartRestoresIt()
	{
		PlayerPrefs.SetFloat("PlayerX", 4);
		PlayerPrefs.SetFloat("PlayerY", 5);
		PlayerPrefs.SetFloat("PlayerZ", 6);
		Transform player = new GameObject("Player").transform;
		// With saved keys, the first frame moves the player to them.
		Add<Save>(setup: s => s.PlayerPosition = player);
		Host.Frame();
		Assert.Equal(new Vector3(4, 5, 6), player.position);
		player.position = new Vector3(7, 8, 9);
		// The first K saves (7, 8, 9), and a second K in the same load writes nothing.
		Tap(KeyCode.K);
		player.position = new Vector3(1, 1, 1);
		Tap(KeyCode.K);
		Assert.Equal(7, PlayerPrefs.GetFloat("PlayerX"));
		Assert.Equal(9, PlayerPrefs.GetFloat("PlayerZ"));
		// With the prefs wiped, a new Save leaves the position as it is.
		PlayerPrefs.DeleteAll();
		Add<Save>(setup: s => s.PlayerPosition = player);
		Host.Frame();
		Assert.Equal(new Vector3(1, 1, 1), player.position);
	}

	[Fact]
	public void EInABottlesTriggerCountsItAndRemovesIt()
	{
		PlayerPrefs.SetInt("count", 2);
		Collect bottle = Add<Collect>("Bottle");
		// count's BottleCount is the GUIText that shows the running total.
		GUIText text = Add<count>(setup: c => c.BottleCount = c.gameObject.AddComponent<GUIText>()).BottleCount;
		Collider player = Add<BoxCollider>("Player", "Player");
		Host.Frame();
		// With E held while the Player-tagged collider stays in the trigger, the count goes from 2
		// to 3, the text shows it and the bottle is destroyed.
		Host.Press(KeyCode.E);
		bottle.SendMessage("OnTriggerStay", player);
		Host.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("count"));
		Assert.Equal("3", text.text);
		Assert.False(bottle);
	}

	[Fact]
	public void BottleCountsOnlyForThePlayerPressingE()
	{
		Collect bottle = Add<Collect>("Bottle");
		// The player without E, and then E with an untagged collider, both leave the count at 0
		// and the bottle in place.
		bottle.SendMessage("OnTriggerStay", Add<BoxCollider>("Player", "Player"));
		Host.Press(KeyCode.E);
		bottle.SendMessage("OnTriggerStay", Add<BoxCollider>("Spider"));
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("count"));
		Assert.True(bottle);
	}

	[Fact]
	public void DeleteRowsWipesThePrefsWhileEnabled()
	{
		PlayerPrefs.SetInt("count", 5);
		// While enabled, DeleteRows clears the prefs on each frame. Once disabled, a key set
		// afterwards survives a frame.
		DeleteRows wiper = Add<DeleteRows>();
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("count"));
		wiper.enabled = false;
		PlayerPrefs.SetInt("count", 5);
		Host.Frame();
		Assert.True(PlayerPrefs.HasKey("count"));
	}

	[Fact]
	public void ResetButtonRebuildsTheCurrentLevel()
	{
		// Scenes[3] tells Host how to build level 3, so LoadLevel(3) creates the Menu object.
		Host.Scenes[3] = () => Add<Reset>("Menu");
		Application.LoadLevel(3);
		GameObject first = GameObject.Find("Menu");
		Host.Frame();
		// The button at (240, 20) reloads level 3: the old Menu is destroyed and a fresh one is
		// built.
		Click(240, 20);
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(first);
		Assert.True(GameObject.Find("Menu"));
	}

	[Fact]
	public void BordSitsInTheCameraViewsBottomCorners()
	{
		Add<Camera>("Main Camera", "MainCamera");
		bord left = Add<bord>(setup: b => b.type = 1);
		bord right = Add<bord>(setup: b => b.type = 2);
		Host.Frame();
		// The expected half-height uses tan(π/6), a 60° vertical view, so at 8 units it is 8·tan
		// 30° ≈ 4.62. A 4:3 view gives a half-width of about 6.16, so type 1 sits at (−6.16,
		// −4.62), type 2 at x +6.16, and both are 8 ahead.
		float halfHeight = 8 * (float)Math.Tan(Math.PI / 6);
		Assert.Equal(-halfHeight * 4 / 3, left.transform.position.x, 3);
		Assert.Equal(halfHeight * 4 / 3, right.transform.position.x, 3);
		Assert.Equal(-halfHeight, left.transform.position.y, 3);
		Assert.Equal(8, right.transform.position.z, 3);
	}

	[Fact]
	public void MertShakesThePlayerWhileSomethingIsInside()
	{
		Shake2 shake = Add<Shake2>("First Person Controller");
		shake.enabled = false;
		Mert trap = Add<Mert>();
		// Any collider entering turns Shake2 on by the next frame, and a collider leaving turns it
		// off again.
		trap.SendMessage("OnTriggerEnter", Add<BoxCollider>("Player"));
		Host.Frame();
		Assert.True(shake.enabled);
		trap.SendMessage("OnTriggerExit", Add<BoxCollider>("Player"));
		Host.Frame();
		Assert.False(shake.enabled);
	}
}
