/*
 * Checks the quest scripts Mission, Mission1 and Mission2 and the continue menus Mission3 and
 * Mission3Engl against PlayerPrefs, which holds the saved progress. Each test sets or clears keys,
 * builds one quest with its referenced objects, steps frames and sends the button and event
 * messages a player would trigger. The asserts pin which keys are written on start, on completion,
 * on the final buttons and on quit, which views and TriggerDeath components each quest switches,
 * and which level the saved loading flags make the continue button load.
 */
using UnityEngine;
using Xunit;

public class MissionTests : Scene
{
	[Fact]
	public void KillQuestStartsInTheFirstFrameAndCountsSpiderDeaths()
	{
		// The first frame writes loading2, and each SpiderDead adds one kill.
		Mission m = Fill(Add<Mission>());
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("loading2"));
		m.SendMessage("SpiderDead");
		Assert.Equal(1, m.SpiderKills);
	}

	/// <summary>
	/// End's TriggerDeath starts disabled, so the test can see the quest turn it on.
	/// </summary>
	static Mission KillQuest()
	{
		Mission m = Fill(Add<Mission>());
		m.End.AddComponent<TriggerDeath>().enabled = false;
		return m;
	}

	[Fact]
	public void KillQuestIsOfferedTakenCountedCompletedAndSaved()
	{
		Mission m = KillQuest();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("loading5"));
		Active(true, m.view);
		// Koleka takes the offer: the offer view closes and the kill label appears counting from
		// zero.
		m.SendMessage("Koleka");
		Host.Frame();
		Active(false, m.view);
		Assert.True(Shows("Kills 0 /20"));
		// Twenty kills finish the quest: the final view opens and the counter label is no longer
		// drawn. The next frame enables End's trigger.
		for (int i = 0; i < 20; i++) m.SendMessage("SpiderDead");
		Host.Frame();
		Active(true, m.viewfinal);
		Assert.False(Shows("Kills 20 /20"));
		Host.Frame();
		Assert.True(m.End.GetComponent<TriggerDeath>().enabled);
		// Final closes the final view and saves the completion flag.
		m.SendMessage("Final");
		Active(false, m.viewfinal);
		Assert.Equal(1, PlayerPrefs.GetInt("ismission1compleate"));
	}

	[Fact]
	public void KillQuestCompletesAtTwentyInEitherLanguageAndSavesOnQuit()
	{
		Mission m = KillQuest();
		// After Koleka, Engru switches the label to Russian. 19 kills leave ismissioncompleate at
		// 0, and the 20th completes the quest.
		m.SendMessage("Koleka");
		m.SendMessage("Engru");
		for (int i = 0; i < 19; i++) m.SendMessage("SpiderDead");
		Host.Frame();
		Assert.True(Shows("Убито 19 /20"));
		Assert.Equal(0, m.ismissioncompleate);
		m.SendMessage("SpiderDead");
		Host.Frame();
		// The prefs are wiped before each save, so the asserts see only what OnApplicationQuit and
		// Mane1 write.
		PlayerPrefs.DeleteAll();
		m.SendMessage("OnApplicationQuit");
		Assert.Equal(1, PlayerPrefs.GetInt("ismission1compleate"));
		PlayerPrefs.DeleteAll();
		m.SendMessage("Mane1");
		Assert.Equal(1, PlayerPrefs.GetInt("loading2"));
	}

	[Fact]
	public void SavedKillQuestStaysCompletedWithoutAnOffer()
	{
		// With the completion flag saved, the first frame enables End's trigger and the offer view
		// stays hidden.
		PlayerPrefs.SetInt("ismission1compleate", 1);
		Mission m = KillQuest();
		Host.Frame();
		Assert.True(m.End.GetComponent<TriggerDeath>().enabled);
		Active(false, m.view);
	}

	/// <summary>
	/// viewfinal carries all three triggers with only TriggerDeath on, the state that Triggers
	/// reads as "100".
	/// </summary>
	static Mission1 CollectQuest()
	{
		Mission1 m = Fill(Add<Mission1>(), true);
		m.viewfinal.AddComponent<TriggerDeath>();
		m.viewfinal.AddComponent<TriggerDeath2>().enabled = false;
		m.viewfinal.AddComponent<TriggerDeath3>().enabled = false;
		return m;
	}

	[Fact]
	public void CollectQuestCompletesAtFourAndSwitchesTriggersAndLabels()
	{
		Mission1 m = CollectQuest();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("loading3"));
		m.SendMessage("Kolega");
		Host.Frame();
		Assert.True(Shows("Collected 0 /4"));
		// Four collections complete the quest. The flag is saved, the triggers move from 100 to
		// 010, Labelsi is shown and Labelsa hidden.
		for (int i = 0; i < 4; i++) m.SendMessage("SpiderDead");
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("ismissioncompleate1"));
		Assert.Equal("010", Triggers(m.viewfinal));
		Active(true, m.Labelsi);
		Active(false, m.Labelsa);
		// Other saves the second flag and shows Labelsy in place of Labelsu.
		m.SendMessage("Other");
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("ismissioncompleate2"));
		Active(true, m.Labelsy);
		Active(false, m.Labelsu);
	}

	/// <summary>
	/// Reads the three enabled flags as digits. For example, TriggerDeath off, TriggerDeath2 on and
	/// TriggerDeath3 off gives "010".
	/// </summary>
	static string Triggers(GameObject o)
	{
		return (o.GetComponent<TriggerDeath>().enabled ? "1" : "0") + (o.GetComponent<TriggerDeath2>().enabled ? "1" : "0") + (o.GetComponent<TriggerDeath3>().enabled ? "1" : "0");
	}

	[Fact]
	public void CollectQuestCountsInRussianAndFollowsTheThirdTrigger()
	{
		Mission1 m = CollectQuest();
		// With TriggerDeath3 on from the start, Rueng gives the Russian label. The finished quest
		// keeps only the third trigger on ("001") and shows Labelsu instead of Labelsy.
		m.viewfinal.GetComponent<TriggerDeath3>().enabled = true;
		m.SendMessage("Kolega");
		m.SendMessage("Rueng");
		for (int i = 0; i < 3; i++) m.SendMessage("SpiderDead");
		Host.Frame();
		Assert.True(Shows("Собрано 3 /4"));
		Assert.Equal(0, m.ismissioncompleate);
		m.SendMessage("SpiderDead");
		m.SendMessage("Other");
		Host.Frame();
		Assert.Equal("001", Triggers(m.viewfinal));
		Active(true, m.Labelsu);
		Active(false, m.Labelsy);
	}

	[Fact]
	public void CollectQuestSavesOnFinalButtonsAndQuit()
	{
		Mission1 m = CollectQuest();
		// Marks the quest done directly. Mane2, Clerok and quit each write both flags again after
		// a wipe, and Final clears ismission.
		m.ismissioncompleate = 1;
		m.SendMessage("Other");
		foreach (string save in new[] { "Mane2", "Clerok", "OnApplicationQuit" }) {
			PlayerPrefs.DeleteAll();
			m.SendMessage(save);
			Assert.Equal(1, PlayerPrefs.GetInt("ismissioncompleate1"));
			Assert.Equal(1, PlayerPrefs.GetInt("ismissioncompleate2"));
		}
		m.SendMessage("Final");
		Assert.False(m.ismission);
	}

	static Mission2 SecondQuest()
	{
		// Mama's trigger starts on and Starik's off, with the final view showing.
		Mission2 m = Fill(Add<Mission2>());
		m.viewfinal.SetActive(true);
		m.Mama.AddComponent<TriggerDeath>();
		m.Starik.AddComponent<TriggerDeath>().enabled = false;
		return m;
	}

	[Fact]
	public void KolekaCompletesMission2AndSwapsViewsWeaponsAndTrigger()
	{
		Mission2 m = SecondQuest();
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("loading4"));
		// Koleka finishes mission 2 at once: the views swap, Melee and Topor appear, and the
		// trigger passes from Mama to Starik.
		m.SendMessage("Koleka");
		Host.Frame();
		Active(true, m.view, m.Melee, m.Topor);
		Active(false, m.viewfinal);
		Assert.False(m.Mama.GetComponent<TriggerDeath>().enabled);
		Assert.True(m.Starik.GetComponent<TriggerDeath>().enabled);
		// Mane, Clerk and quit each write ismission12compleate on their own.
		foreach (string save in new[] { "Mane", "Clerk", "OnApplicationQuit" }) {
			PlayerPrefs.DeleteAll();
			m.SendMessage(save);
			Assert.Equal(1, PlayerPrefs.GetInt("ismission12compleate"));
		}
	}

	[Fact]
	public void SavedMission2ForcesItsStateEveryFrame()
	{
		// With the flag saved, the quest reasserts its finished state each frame, so a view
		// switched off or a trigger switched on from outside is reversed on the next frame.
		PlayerPrefs.SetInt("ismission12compleate", 1);
		Mission2 m = SecondQuest();
		Host.Frame();
		Active(true, m.view);
		m.view.SetActive(false);
		m.Mama.GetComponent<TriggerDeath>().enabled = true;
		Host.Frame();
		Active(true, m.view);
		Assert.False(m.Mama.GetComponent<TriggerDeath>().enabled);
	}

	// Saves the three flags, starts the continue screen and presses its button.
	static int Continue<T>(string first, int[] flags, string press) where T : Component
	{
		Host.Clear();
		// first names the lowest key: "1" writes loading1 to loading3, and "4" writes loading4 to
		// loading6.
		for (int i = 0; i < 3; i++) PlayerPrefs.SetInt("loading" + (int.Parse(first) + i), flags[i]);
		T menu = Fill(Add<T>());
		Host.Frame();
		menu.SendMessage(press);
		// 0 here means the button loaded no level.
		return Application.loadedLevel;
	}

	[Fact]
	public void ContinueLoadsTheLevelTheSavedFlagsName()
	{
		Assert.Equal(2, Continue<Mission3>("1", new[] { 1, 1, 0 }, "Moshon"));
		Assert.Equal(4, Continue<Mission3Engl>("4", new[] { 1, 0, 0 }, "Momka"));
	}

	[Fact]
	public void ContinueLoadsNothingForAnyOtherMix()
	{
		// Every mix other than the two in the previous test, except all three set, leaves the
		// level at 0. All three set loads level 3 for Mission3 and level 6 for Mission3Engl.
		int[][] others = { new[] { 0, 0, 0 }, new[] { 0, 1, 0 }, new[] { 0, 0, 1 }, new[] { 0, 1, 1 }, new[] { 1, 0, 1 } };
		foreach (int[] flags in others) {
			Assert.Equal(0, Continue<Mission3>("1", flags, "Moshon"));
			Assert.Equal(0, Continue<Mission3Engl>("4", flags, "Momka"));
		}
		Assert.Equal(3, Continue<Mission3>("1", new[] { 1, 1, 1 }, "Moshon"));
		Assert.Equal(6, Continue<Mission3Engl>("4", new[] { 1, 1, 1 }, "Momka"));
	}
}
