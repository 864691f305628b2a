/*
 * Drives the combat scripts through the test Scene. Each test builds a few objects with Add,
 * advances time with Host.Frame or Host.Frames, and triggers components with SendMessage. The
 * asserts pin the numbers the game relies on: a mace swing of 50, enemy pools of 100, 500 and
 * 5000, a demon bite of 5 repeated about every 100 frames, and the demon's ranges before and after
 * it is hit. HPNew.curMana is static, so Demon sets it to 100 before every demon test.
 */
using UnityEngine;
using Xunit;

public class CombatTests : Scene
{
	/// <summary>
	/// Builds a hittable object at z on the world axis. The BoxCollider gives the swing something
	/// to strike, and T is either an enemy script or just a collider when a bare obstacle is
	/// wanted.
	/// </summary>
	static T Target<T>(float z) where T : Component
	{
		T target = Add<T>("Target");
		target.gameObject.AddComponent<BoxCollider>();
		target.transform.position = new Vector3(0, 0, z);
		return target;
	}

	/// <summary>
	/// The mace is handed over as the Animation's transform, and the swing tests read which clip
	/// plays on that same Animation.
	/// </summary>
	static MeleeSystem Melee(Animation mace)
	{
		return Add<MeleeSystem>("Melee", "Melee", m => m.TheMace = mace.transform);
	}

	[Fact]
	public void MaceSwingHitsTheTargetInFrontAndIdlesAfterwards()
	{
		Animation mace = Add<Animation>("Mace");
		MeleeSystem melee = Melee(mace);
		EnemyLog1 spider = Target<EnemyLog1>(3);
		// One frame lets start-up run, after which the mace rests in its idle clip.
		Host.Frame();
		Assert.True(mace.IsPlaying("idle"));
		// Lyc starts a swing, so destr plays at once. EnemyLog1 dies at 500 total damage (see
		// EnemiesDieAtTheHitThatTakesThemToZero), so 450 means one 50-point hit on the target 3
		// units ahead.
		melee.SendMessage("Lyc");
		Assert.True(mace.IsPlaying("destr"));
		Assert.Equal(450, spider.Health);
		// 60 frames are enough for destr to finish and for idle to return.
		Host.Frames(60);
		Assert.True(mace.IsPlaying("idle"));
	}

	[Fact]
	public void SwingReachesCloserThanMaxDistanceAndSkipsTargetsWithoutApplyDammage()
	{
		MeleeSystem melee = Melee(Add<Animation>("Mace"));
		EnemyLog1 spider = Target<EnemyLog1>(5.4f);
		// At 5.4 the swing lands (500 to 450). Moved to 5.5, a second swing does no more harm, so
		// the reach ends between the two.
		melee.SendMessage("Lyc");
		Assert.Equal(450, spider.Health);
		spider.transform.position = new Vector3(0, 0, 5.5f);
		melee.SendMessage("Lyc");
		Assert.Equal(450, spider.Health);
		// A plain collider at 2 sits in front of the spider at 3. The spider keeps 450 and nothing
		// is logged, so striking an object without ApplyDammage stays silent.
		spider.transform.position = new Vector3(0, 0, 3);
		Target<BoxCollider>(2);
		melee.SendMessage("Lyc");
		Assert.Equal(450, spider.Health);
		Assert.Empty(Host.Logs);
	}

	[Fact]
	public void MaceButtonsSwitchMeleeAndScarecrows()
	{
		Animation mace = Add<Animation>("Mace", "Mace");
		MeleeSystem melee = Melee(mace);
		qqw stopper = Add<qqw>();
		// qqw's Gaga leaves MeleeSystem enabled while the mace is idle and disables it once the
		// mace plays destr.
		Host.Frame();
		stopper.SendMessage("Gaga");
		Assert.True(melee.enabled);
		mace.Play("destr");
		stopper.SendMessage("Gaga");
		Assert.False(melee.enabled);
		// jhhjnm's Kar turns MeleeSystem back on through the object held in Kal.
		Add<jhhjnm>(setup: j => j.Kal = melee.gameObject).SendMessage("Kar");
		Assert.True(melee.enabled);
		EnemyLogic one = Add<EnemyLogic>(), two = Add<EnemyLogic>();
		one.enabled = two.enabled = false;
		// Mace_Active's Bita re-enables the EnemyLogic components on both Pygalo and Pagylo.
		Add<Mace_Active>(setup: m => { m.Pygalo = one.gameObject; m.Pagylo = two.gameObject; }).SendMessage("Bita");
		Assert.True(one.enabled && two.enabled);
	}

	[Fact]
	public void ScarecrowDiesOnTheUpdateAfterTheKillingHit()
	{
		EnemyLogic scarecrow = Fill(Add<EnemyLogic>("Scarecrow"));
		TriggerDeath exit = scarecrow.Exit.AddComponent<TriggerDeath>();
		exit.enabled = false;
		scarecrow.Chychel.SetActive(true);
		// 60 then 40 exactly empties the scarecrow's 100, but nothing changes until its next
		// update: the exit trigger is still off right after the killing hit.
		scarecrow.SendMessage("ApplyDammage", 60);
		scarecrow.SendMessage("ApplyDammage", 40);
		Assert.False(exit.enabled);
		// After that frame the exit trigger is on, Chychel is off and Sarai on, and the scarecrow
		// is destroyed. Unity's overloaded bool is false for a destroyed object.
		Host.Frame();
		Assert.True(exit.enabled);
		Active(false, scarecrow.Chychel);
		Active(true, scarecrow.Sarai);
		Assert.False(scarecrow);
	}

	[Fact]
	public void EnemiesDieAtTheHitThatTakesThemToZero()
	{
		EnemyLog spider = Add<EnemyLog>();
		EnemyLog1 demon = Add<EnemyLog1>();
		BossLog boss = Add<BossLog>();
		// Each enemy takes one point less than its pool (100, 500, 5000) and must survive a frame.
		// The single extra point then kills all three by the next frame.
		spider.SendMessage("ApplyDammage", 99);
		demon.SendMessage("ApplyDammage", 499);
		boss.SendMessage("ApplyDammage", 4999);
		Host.Frame();
		Assert.True(spider && demon && boss);
		spider.SendMessage("ApplyDammage", 1);
		demon.SendMessage("ApplyDammage", 1);
		boss.SendMessage("ApplyDammage", 1);
		Host.Frame();
		Assert.False(spider || demon || boss);
	}

	/// <summary>
	/// Puts the player at (playerX, 1, 0) and the demon at (0, 1, 0), at the same height, so their
	/// distance is just playerX along x.
	/// </summary>
	static DemonAI Demon(float playerX)
	{
		HPNew.curMana = 100;
		Transform player = Add<PlayerStatsV2>("Player", "Player").transform;
		player.gameObject.AddComponent<HPNew>();
		player.position = new Vector3(playerX, 1, 0);
		return Add<DemonAI>("Demon", setup: d => {
			d.Demon = d.gameObject;
			d.gameObject.AddComponent<Animation>();
			d.controller = d.gameObject.AddComponent<CharacterController>();
			d.transform.position = new Vector3(0, 1, 0);
			d.Target = player;
		});
	}

	[Fact]
	public void DemonTurnsChasesAndAttacksByDistance()
	{
		DemonAI demon = Demon(20);
		PlayerStatsV2 player = demon.Target.GetComponent<PlayerStatsV2>();
		// At 20 units the demon turns to face +x but does not move, so 20 lies within its look-at
		// distance and outside its chase range.
		Host.Frame();
		Assert.True(demon.transform.forward.x > 0);
		Assert.Equal(0, demon.transform.position.x);
		// At 10 units the chase clip Take 0010 plays and the demon moves toward +x without biting
		// yet.
		demon.Target.position = new Vector3(10, 1, 0);
		Host.Frame();
		Assert.True(demon.animation.IsPlaying("Take 0010"));
		Assert.True(demon.transform.position.x > 0);
		Assert.Equal(100, player.Health);
		// One unit away the demon bites for 5, taking PlayerStatsV2.Health and HPNew.curMana from
		// 100 to 95 together.
		demon.Target.position = demon.transform.position + new Vector3(1, 0, 0);
		Host.Frame();
		Assert.Equal(95, player.Health);
		Assert.Equal(95, HPNew.curMana);
		// Smert on EnemyLog1 and Smerd on BossLog each disable the component that receives them.
		demon.gameObject.AddComponent<EnemyLog1>().SendMessage("Smert");
		Assert.False(demon.GetComponent<EnemyLog1>().enabled);
		demon.gameObject.AddComponent<BossLog>().SendMessage("Smerd");
		Assert.False(demon.GetComponent<BossLog>().enabled);
	}

	[Fact]
	public void DemonAttacksOncePerRepeatTimeAndNotAtADeadPlayer()
	{
		DemonAI demon = Demon(1);
		PlayerStatsV2 player = demon.Target.GetComponent<PlayerStatsV2>();
		// Starting 1 unit away, one bite lands within the first 100 frames and the second only
		// after them, so bites here are about 100 frames apart. Once playerIsDead is set, 200 more
		// frames change neither health value.
		Host.Frames(100);
		Assert.Equal(95, player.Health);
		Host.Frames(2);
		Assert.Equal(90, player.Health);
		RespawnMenuV2.playerIsDead = true;
		Host.Frames(200);
		Assert.Equal(90, player.Health);
		Assert.Equal(90, HPNew.curMana);
	}

	[Fact]
	public void RespawnButtonBringsAKilledPlayerBackAndTheDemonAttacksAgain()
	{
		DemonAI demon = Demon(1);
		// With TheDammage 100 the first bite kills, which raises playerIsDead and shows the
		// Respawn button centred at (512, 384).
		demon.TheDammage = 100;
		PlayerStatsV2 player = demon.Target.GetComponent<PlayerStatsV2>();
		player.gameObject.AddComponent<RespawnMenuV2>();
		Host.Frame();
		Assert.True(RespawnMenuV2.playerIsDead && Shows("Respawn"));
		// Respawning restores both health values to 100 and hides the menu. The demon's next bite
		// comes between 50 and 110 frames later and again takes all 100.
		Click(512, 384);
		Assert.Equal(100, player.Health);
		Assert.Equal(100, HPNew.curMana);
		Assert.False(RespawnMenuV2.playerIsDead || Shows("Respawn"));
		Host.Frames(50);
		Assert.Equal(100, player.Health);
		Host.Frames(60);
		Assert.Equal(0, player.Health);
	}

	[Fact]
	public void DemonIdlesBeyondLookAtDistanceUntilAHitWidensItsRanges()
	{
		DemonAI demon = Demon(30);
		// At 30 units the demon idles on Take 001 and does not turn.
		Host.Frame();
		Assert.True(demon.animation.IsPlaying("Take 001"));
		Assert.Equal(0, demon.transform.forward.x);
		// This hit widens chaseRange to 45, lookAtDistance to 65 and moveSpeed to 7, so the same
		// 30 units now bring a chase.
		demon.SendMessage("ApplyDammage", 50);
		Assert.Equal(45, demon.chaseRange);
		Assert.Equal(65, demon.lookAtDistance);
		Assert.Equal(7, demon.moveSpeed);
		Host.Frame();
		Assert.True(demon.animation.IsPlaying("Take 0010"));
		Assert.True(demon.transform.position.x > 0);
	}

	[Fact]
	public void HealPickupHealsAndGoesAndBastardHidesThePickups()
	{
		PlayerStatsV2 player = Add<PlayerStatsV2>("Player");
		player.gameObject.AddComponent<HPNew>();
		Host.Frame();
		HPNew.curMana = 50;
		player.Health = 50;
		// Kil adds 30 to both health values (50 to 80), and the pickup is gone by the next frame.
		Heal pickup = Fill(Add<Heal>("Pickup", setup: h => h.Pers = player.gameObject));
		pickup.SendMessage("Kil");
		Host.Frame();
		Assert.Equal(80, HPNew.curMana);
		Assert.Equal(80, player.Health);
		Assert.False(pickup);
		// Bastard switches off all seven Hilka objects.
		Heal all = Fill(Add<Heal>(), true);
		all.SendMessage("Bastard");
		Active(false, all.Hilka1, all.Hilka2, all.Hilka3, all.Hilka4, all.Hilka5, all.Hilka6, all.Hilka7);
	}
}
