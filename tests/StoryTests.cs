/*
 * Drives the story scripts by sending their message handlers by name with SendMessage, then checks
 * which panels, buttons and trigger components each handler shows, hides, enables or disables.
 * Each test builds its components with the inherited Add and Fill helpers and attaches the
 * components a handler is expected to switch. Where a handler should enable a component, the test
 * disables it first. Handlers are then sent in dialogue order, with assertions between steps,
 * because each step relies on the state the earlier ones left. Host.Frame advances time wherever
 * the checked effect only shows after a frame, and the level-loading tests read
 * Application.loadedLevel and Host.Scenes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : Scene
{
	/// <summary>
	/// Builds an object tagged "Player" with both movement components, which the NPC2, NPC3 and
	/// Dokta tests read back. FPSWalkerEnhanced starts disabled, so a later assertion that it is
	/// enabled shows that a handler turned it on.
	/// </summary>
	static GameObject Player()
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterMotor>();
		player.AddComponent<FPSWalkerEnhanced>().enabled = false;
		return player;
	}

	[Fact]
	public void NpcDialogueShowsAndHidesItsPanels()
	{
		NPC npc = Fill(Add<NPC>());
		// The teleport trigger starts disabled so the assertion after "On" shows that this handler
		// enabled it.
		TriggerDeath teleport = npc.Teleport.AddComponent<TriggerDeath>();
		teleport.enabled = false;
		// Each assertion checks the state left by all earlier messages. For example, "Active5"
		// must show TaskPanel5 and also hide TaskPanel3, which "Active3" showed just before.
		npc.SendMessage("Otsos");
		Active(true, npc.TaskPanel);
		Active(false, npc.TaskInQuest);
		npc.SendMessage("Active3");
		Active(true, npc.TaskPanel3);
		npc.SendMessage("Active5");
		Active(true, npc.TaskPanel5);
		Active(false, npc.TaskPanel2, npc.TaskPanel3, npc.TaskPanel6);
		npc.SendMessage("Quest");
		npc.SendMessage("Active");
		Active(true, npc.TaskInQuest);
		npc.SendMessage("On");
		Assert.True(teleport.enabled);
		npc.SendMessage("On3");
		Active(true, npc.TaskInQuest3);
		Active(false, npc.TaskInQuest, npc.TaskDone);
		// "Done" and "Dane" are sent back to back. Only their joint result is checked: TaskDone
		// hidden and TaskDone1 shown.
		npc.SendMessage("Done");
		npc.SendMessage("Dane");
		Active(false, npc.TaskDone);
		Active(true, npc.TaskDone1);
		npc.SendMessage("Off");
		Active(false, npc.Button, npc.Button1);
		Active(true, npc.Topor, npc.ButtonAttack);
		npc.SendMessage("DeActive");
		Active(false, npc.TaskPanel, npc.TaskPanel5, npc.TaskInQuest3, npc.TaskDone1);
	}

	[Fact]
	public void Npc2StopsThePlayerWhileTalkingAndLetsHimWalkAfter()
	{
		GameObject player = Player();
		Macek mace = player.AddComponent<Macek>();
		mace.enabled = false;
		NPC2 npc = Fill(Add<NPC2>());
		// One "Trap" object carries both TriggerDeath and TriggerDeath2 and is parented under
		// Taskme. This lets the test see "Ghetto" disable the first trigger and enable the second
		// on that child.
		TriggerDeath inTask = new GameObject("Trap").AddComponent<TriggerDeath>();
		TriggerDeath2 nextTask = inTask.gameObject.AddComponent<TriggerDeath2>();
		inTask.transform.parent = npc.Taskme.transform;
		nextTask.enabled = false;
		TriggerDeath stark = npc.Stark.AddComponent<TriggerDeath>();
		stark.enabled = false;
		Host.Frame();
		npc.SendMessage("Fallos");
		Active(true, npc.TaskPanel);
		// Talking freezes the player: CharacterMotor is off after "Fallos". The final assertion
		// checks that "DeActive" turns both movement components back on.
		Assert.False(player.GetComponent<CharacterMotor>().enabled);
		npc.SendMessage("Active2");
		npc.SendMessage("Active3");
		Active(true, npc.TaskPanel3);
		Active(false, npc.TaskPanel, npc.TaskPanel2);
		npc.SendMessage("Quest");
		npc.SendMessage("Active");
		Active(true, npc.TaskInQuest);
		Active(false, npc.TaskPanel, npc.TaskPanel2, npc.TaskPanel3);
		npc.SendMessage("Ghetto");
		Assert.False(inTask.enabled);
		Assert.True(nextTask.enabled);
		npc.SendMessage("Off");
		Active(true, npc.ButtonAttack);
		npc.SendMessage("Done");
		Active(true, npc.TaskDone);
		Active(false, npc.ButtonAttack);
		npc.SendMessage("Starik");
		npc.SendMessage("Maceka");
		// "Starik" and "Maceka" must enable Stark's TriggerDeath and the player's Macek, which
		// both start disabled.
		Assert.True(stark.enabled && mace.enabled);
		npc.SendMessage("DeActive");
		Active(false, npc.TaskInQuest, npc.TaskDone);
		Assert.True(player.GetComponent<FPSWalkerEnhanced>().enabled && player.GetComponent<CharacterMotor>().enabled);
	}

	[Fact]
	public void Npc3SwitchesCollectorsAndOpensTheDoor()
	{
		GameObject player = Player();
		Collect bottle = Add<Collect>("Bottle");
		bottle.enabled = false;
		// The setup lambda assigns collectors before Fill runs. The bottle's Collect starts
		// disabled so both "On" enabling it and "Off" disabling it are visible.
		NPC3 npc = Fill(Add<NPC3>(setup: n => n.collectors = new[] { bottle.gameObject }));
		Animation door = npc.Door.AddComponent<Animation>();
		// The three female triggers are left enabled as added, so "Close" must disable every one
		// of them.
		MonoBehaviour[] female = { npc.female.AddComponent<TriggerDeath>(), npc.female.AddComponent<TriggerDeath2>(), npc.female.AddComponent<TriggerDeath3>() };
		Host.Frame();
		npc.SendMessage("Dildo");
		Active(true, npc.TaskPanel);
		Assert.False(player.GetComponent<CharacterMotor>().enabled);
		npc.SendMessage("Active4");
		Active(true, npc.TaskPanel4);
		Active(false, npc.TaskPanel, npc.TaskPanel2, npc.TaskPanel3, npc.TaskQuest);
		npc.SendMessage("On");
		Assert.True(npc.isQuest && bottle.enabled);
		// The same "Dildo" message sent once isQuest is true is expected to show TaskInQuest
		// rather than TaskPanel.
		npc.SendMessage("Dildo");
		Active(true, npc.TaskInQuest);
		npc.SendMessage("DeActive");
		Active(false, npc.TaskInQuest);
		npc.SendMessage("Off");
		Assert.False(npc.isQuest || bottle.enabled);
		npc.SendMessage("OpenDoor");
		// "OpenDoor" is checked only by the Animation on Door playing the clip named "111".
		Assert.True(door.IsPlaying("111"));
		npc.SendMessage("Close");
		Assert.All(female, t => Assert.False(t.enabled));
		npc.SendMessage("Doc");
		Active(true, npc.TaskInQuest2);
		Active(false, npc.TaskInQuest);
		npc.SendMessage("DeActive");
		Active(false, npc.TaskInQuest2, npc.TaskPanel4);
		Assert.True(player.GetComponent<FPSWalkerEnhanced>().enabled && player.GetComponent<CharacterMotor>().enabled);
	}

	[Fact]
	public void Npc4DialogueAndMissiyaClosesMission2()
	{
		NPC4 npc = Fill(Add<NPC4>());
		// Mission2 starts enabled and Exit's trigger disabled, so "Missiya" is seen flipping both.
		Mission2 mission = npc.Mision.AddComponent<Mission2>();
		TriggerDeath exit = npc.Exit.AddComponent<TriggerDeath>();
		exit.enabled = false;
		npc.SendMessage("Active");
		Active(true, npc.TaskPanel);
		npc.SendMessage("Active2");
		// "Active2" followed by "Active5" must leave TaskPanel and TaskPanel2 hidden and
		// TaskPanel8 shown. "Quest" then swaps TaskPanel8 for TaskPanel5.
		npc.SendMessage("Active5");
		Active(false, npc.TaskPanel, npc.TaskPanel2);
		Active(true, npc.TaskPanel8);
		npc.SendMessage("Quest");
		Active(false, npc.TaskPanel8);
		Active(true, npc.TaskPanel5);
		npc.SendMessage("Karta");
		npc.SendMessage("Karta1");
		Active(false, npc.TaskKarta);
		Active(true, npc.TaskKarta1);
		npc.SendMessage("Exizibit");
		npc.SendMessage("Missiya");
		Assert.True(exit.enabled);
		Assert.False(mission.enabled);
		npc.SendMessage("DeActive");
		Active(false, npc.TaskPanel5, npc.TaskKarta1, npc.Button);
		Active(true, npc.ButtonAttack);
	}

	[Fact]
	public void DoktaSwitchesTheObrTriggersAndEndsTheStory()
	{
		GameObject player = Player();
		HPNew bars = player.AddComponent<HPNew>();
		NPCDokta npc = Fill(Add<NPCDokta>(setup: n => n.Player = player));
		// Each of the four Obr objects gets one TriggerDeath, left enabled as added. The assertion
		// after the first frame therefore shows that the npc's start-up turned them all off.
		TriggerDeath[] obr = new[] { npc.Obr1, npc.Obr2, npc.Obr3, npc.Obr4 }.Select(o => o.AddComponent<TriggerDeath>()).ToArray();
		// These objects start active so the later hides after "Tryga" and "EndStory" are real
		// changes.
		foreach (GameObject o in new[] { npc.Colider, npc.Colider1, npc.Button, npc.Button1, npc.Button2, npc.Cam }) o.SetActive(true);
		TriggerDeath trigg = npc.Trigg.AddComponent<TriggerDeath>();
		npc.Trigg.AddComponent<TriggerDeath2>();
		Host.Frame();
		Assert.All(obr, t => Assert.False(t.enabled));
		npc.SendMessage("Na4alo");
		npc.SendMessage("Active2");
		npc.SendMessage("Active8");
		Active(false, npc.TaskPanel, npc.TaskPanel2);
		Active(true, npc.TaskPanel8);
		npc.SendMessage("Active6");
		npc.SendMessage("Active7");
		Active(true, npc.TaskPanel7, npc.LabelMain);
		Active(false, npc.TaskPanel6);
		Assert.All(obr, t => Assert.True(t.enabled));
		npc.SendMessage("colya");
		npc.SendMessage("Tryga");
		Active(false, npc.Colider, npc.Colider1, npc.Button, npc.Button1, npc.Button2);
		Assert.False(trigg.enabled || npc.Trigg.GetComponent<TriggerDeath2>().enabled);
		npc.SendMessage("DeActive");
		Active(false, npc.TaskPanel7, npc.TaskPanel8);
		npc.SendMessage("EndStory");
		Active(false, npc.Cam);
		Active(true, npc.Ending);
		// "EndStory" also disables the player's HPNew, reached through the Player field assigned
		// in setup.
		Assert.False(bars.enabled);
	}

	[Fact]
	public void DoktaActiveMainTurnsTheObrTriggersOn()
	{
		NPCDokta npc = Fill(Add<NPCDokta>());
		TriggerDeath[] obr = new[] { npc.Obr1, npc.Obr2, npc.Obr3, npc.Obr4 }.Select(o => o.AddComponent<TriggerDeath>()).ToArray();
		Host.Frame();
		// "ActiveMain" alone must re-enable all four Obr triggers that start-up switched off.
		npc.SendMessage("ActiveMain");
		Assert.All(obr, t => Assert.True(t.enabled));
	}

	// The two handlers that load the main menu (0) and the final scene (7), and the two that show and hide the menu.
	static void Menu<T>(string toMainMenu, string toFinal, Func<T, GameObject> menu) where T : Component
	{
		// Registers a builder for scene 7 that creates a fresh T on an object named "Menu". After
		// toFinal loads level 7, GameObject.Find reaches that object, and its toMainMenu handler
		// must bring the level back to 0.
		Host.Scenes[7] = () => Fill(Add<T>("Menu"));
		T handlers = Fill(Add<T>("Menu"));
		handlers.SendMessage("MenuCost");
		Active(true, menu(handlers));
		handlers.SendMessage("MenuNot");
		Active(false, menu(handlers));
		handlers.SendMessage(toFinal);
		Assert.Equal(7, Application.loadedLevel);
		GameObject.Find("Menu").SendMessage(toMainMenu);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MenuHandlersLoadLevelsAndShowTheMenu()
	{
		// Handler names differ per type. NPC4 uses "MainMenu" for level 0 and "MainMenu1" for
		// level 7, while NPCDokta and Spawner use "MenuMain" and "MenuMain1".
		Menu<NPC4>("MainMenu", "MainMenu1", n => n.MenuMain);
		Menu<NPCDokta>("MenuMain", "MenuMain1", n => n.MainMenu);
		Menu<Spawner>("MenuMain", "MenuMain1", s => s.MainMenu);
		// Across all three runs, no logged line may start with "Error".
		Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error"));
	}

	[Fact]
	public void InstrymentDeActiveRemovesThePanelAndTheTool()
	{
		Npc_instryment npc = Fill(Add<Npc_instryment>());
		npc.SendMessage("DeActive");
		// Destroyed objects still exist until the frame ends. After Host.Frame, Unity's overloaded
		// bool conversion is false for a destroyed object, so the assertion requires both
		// TaskPanel and Instryment to be gone.
		Host.Frame();
		Assert.False(npc.TaskPanel || npc.Instryment);
	}

	[Fact]
	public void LabelsWalkTheHintChain()
	{
		Labels labels = Fill(Add<Labels>());
		// chain and handlers line up by index. Handler i must hide label i and show label i+1, and
		// the last one, "Saraio", only hides "Sarai".
		string[] chain = { "mama1", "dyadya1", "instryment", "dyadya2", "mama2", "starik1", "karta", "starik2", "chychelo", "Sarai" };
		string[] handlers = { "mamaodin", "dyadyaodin", "instrymento", "dyadyadva", "mamadva", "starikodin", "kartao", "starikdva", "chycheloo", "Saraio" };
		GameObject[] label = chain.Select(name => Get<GameObject>(labels, name)).ToArray();
		// An inactive child under "dyadya1" checks that the first handler activates this child as
		// well as the next label.
		GameObject part = new GameObject("part");
		part.transform.parent = label[1].transform;
		part.SetActive(false);
		// Only the first label starts active, so each shown label proves the handler before it
		// ran.
		label[0].SetActive(true);
		for (int i = 0; i < chain.Length; i++) {
			labels.SendMessage(handlers[i]);
			Active(false, label[i]);
			if (i + 1 < chain.Length) Active(true, label[i + 1]);
			if (i == 0) Active(true, part);
		}
		labels.SendMessage("dokymento");
		Active(true, labels.dokyment);
		labels.SendMessage("dokymento1");
		Active(false, labels.dokyment);
	}

	[Fact]
	public void ButtonsOffSwitchOneTriggerWithItsButton()
	{
		ButtonsOff buttons = Fill(Add<ButtonsOff>());
		foreach (GameObject w in new[] { buttons.W, buttons.Wa, buttons.Waz, buttons.Wazi }) {
			w.AddComponent<TriggerDeath>();
			w.AddComponent<TriggerDeath2>();
			w.AddComponent<TriggerDeath3>();
		}
		// Each row gives an on/off handler pair, the W field they act on, the trigger type on that
		// object, and the button field expected to toggle together with it.
		var pairs = new[] {
			new { on = "wActive", off = "wDeActive", w = "W", trigger = typeof(TriggerDeath), button = "Button" },
			new { on = "wActive1", off = "wDeActive1", w = "W", trigger = typeof(TriggerDeath2), button = "Buttondone" },
			new { on = "waActive", off = "waDeActive", w = "Wa", trigger = typeof(TriggerDeath), button = "Button2" },
			new { on = "waActive1", off = "waDeActive1", w = "Wa", trigger = typeof(TriggerDeath2), button = "Button2done" },
			new { on = "waActive2", off = "waDeActive2", w = "Wa", trigger = typeof(TriggerDeath3), button = "Button2done1" },
			new { on = "wazActive", off = "wazDeActive", w = "Waz", trigger = typeof(TriggerDeath), button = "Button3" },
			new { on = "wazActive1", off = "wazDeActive1", w = "Waz", trigger = typeof(TriggerDeath2), button = "Button3done" },
			new { on = "wazActive2", off = "wazDeActive2", w = "Waz", trigger = typeof(TriggerDeath3), button = "Button3done1" },
			new { on = "waziActive", off = "waziDeActive", w = "Wazi", trigger = typeof(TriggerDeath), button = "Button4" },
			new { on = "waziActive1", off = "waziDeActive1", w = "Wazi", trigger = typeof(TriggerDeath2), button = "Button4done" },
		};
		foreach (var p in pairs) {
			Behaviour trigger = (Behaviour)Get<GameObject>(buttons, p.w).GetComponent(p.trigger);
			GameObject button = Get<GameObject>(buttons, p.button);
			// Triggers are left enabled when added, so each one is disabled before its "on"
			// handler runs. The handler name is the assertion message, which identifies the
			// failing row.
			trigger.enabled = false;
			buttons.SendMessage(p.on);
			Assert.True(trigger.enabled && button.activeSelf, p.on);
			buttons.SendMessage(p.off);
			Assert.False(trigger.enabled || button.activeSelf, p.off);
		}
	}

	/// <summary>
	/// Encodes an object's TriggerDeath, TriggerDeath2 and TriggerDeath3 in that order, one
	/// character each: "1" for enabled, "0" for disabled, nothing if absent. For example, Karta
	/// with only a disabled TriggerDeath gives "0".
	/// </summary>
	static string Triggers(GameObject o)
	{
		return string.Concat(new[] { typeof(TriggerDeath), typeof(TriggerDeath2), typeof(TriggerDeath3) }
			.Select(t => o.GetComponent(t) == null ? "" : ((Behaviour)o.GetComponent(t)).enabled ? "1" : "0"));
	}

	[Fact]
	public void DoneDiloSwitchesKalsAndKartasTriggers()
	{
		Done_Dilo dilo = Fill(Add<Done_Dilo>());
		dilo.Kal.AddComponent<TriggerDeath>();
		dilo.Kal.AddComponent<TriggerDeath2>();
		dilo.Kal.AddComponent<TriggerDeath3>().enabled = false;
		dilo.Karta.AddComponent<TriggerDeath>().enabled = false;
		// Kal starts as "110". "Lal" gives "010", "Lol" gives "001", and "Lyl" gives "101". "Lel"
		// returns Kal to "001" and enables Karta's single trigger, giving "1", and "Lil" turns
		// everything on Kal off, giving "000".
		dilo.SendMessage("Lal");
		Assert.Equal("010", Triggers(dilo.Kal));
		dilo.SendMessage("Lol");
		Assert.Equal("001", Triggers(dilo.Kal));
		dilo.SendMessage("Lyl");
		Assert.Equal("101", Triggers(dilo.Kal));
		dilo.SendMessage("Lel");
		Assert.Equal("001", Triggers(dilo.Kal));
		Assert.Equal("1", Triggers(dilo.Karta));
		dilo.SendMessage("Lil");
		Assert.Equal("000", Triggers(dilo.Kal));
	}

	/// <summary>
	/// Sends OnTriggerEnter with a BoxCollider on an object named "Player", then advances a frame.
	/// SendMessage reaches a disabled MonoBehaviour too, so the entry is delivered even when
	/// enabled is false.
	/// </summary>
	static T Trap<T>(bool enabled) where T : MonoBehaviour
	{
		T trap = Fill(Add<T>("Trap"));
		trap.enabled = enabled;
		trap.SendMessage("OnTriggerEnter", Add<BoxCollider>("Player"));
		Host.Frame();
		return trap;
	}

	static GameObject Teleporter(MonoBehaviour trap)
	{
		// The three trap types share a Teleporter field but no common type, so the field is read
		// by name.
		return Get<GameObject>(trap, "Teleporter");
	}

	[Fact]
	public void DeathTriggersShowTheTeleporterWhileSomethingIsInside()
	{
		// For enabled traps, Teleporter shows after the entry frame and hides one frame after
		// OnTriggerExit.
		foreach (MonoBehaviour trap in new MonoBehaviour[] { Trap<TriggerDeath>(true), Trap<TriggerDeath2>(true), Trap<TriggerDeath3>(true) }) {
			Active(true, Teleporter(trap));
			trap.SendMessage("OnTriggerExit", Add<BoxCollider>("Player"));
			Host.Frame();
			Active(false, Teleporter(trap));
		}
	}

	[Fact]
	public void DisabledDeathTriggersActOnceEnabledAfterAnEntry()
	{
		// Disabled traps keep Teleporter hidden despite the entry. Once re-enabled, one frame is
		// enough for the earlier entry to show it.
		foreach (MonoBehaviour trap in new MonoBehaviour[] { Trap<TriggerDeath>(false), Trap<TriggerDeath2>(false), Trap<TriggerDeath3>(false) }) {
			Active(false, Teleporter(trap));
			trap.enabled = true;
			Host.Frame();
			Active(true, Teleporter(trap));
		}
	}

	[Fact]
	public void TriggerLifeShowsTheTeleporterOnFOnlyAfterAnEntry()
	{
		TriggerLife trap = Fill(Add<TriggerLife>());
		// Pressing F before any entry leaves Teleporter hidden. After an entry and an exit, F
		// shows it, so the exit does not cancel the entry.
		Tap(KeyCode.F);
		Active(false, trap.Teleporter);
		trap.SendMessage("OnTriggerEnter", Add<BoxCollider>("Player"));
		trap.SendMessage("OnTriggerExit", Add<BoxCollider>("Player"));
		Tap(KeyCode.F);
		Active(true, trap.Teleporter);
	}

	[Fact]
	public void DestroingHidesTheButtonsAndReportsASpiderDeath()
	{
		Mission mission = Fill(Add<Mission>("Vorot"));
		// Vorot is set to the Mission object before Fill. "Destroing" must hide four buttons,
		// raise SpiderKills from 0 to 1, and destroy the spider by the next frame.
		Destroying spider = Fill(Add<Destroying>("Spider", setup: d => d.Vorot = mission.gameObject), true);
		spider.SendMessage("Destroing");
		Active(false, spider.Button1, spider.Button2, spider.Button3, spider.Button4);
		Assert.Equal(1, mission.SpiderKills);
		Host.Frame();
		Assert.False(spider);
	}

	[Fact]
	public void DickShowsSykaAndLoadLvL1LoadsLevelTwo()
	{
		LoadLvL show = Fill(Add<LoadLvL>());
		show.SendMessage("Dick");
		Active(true, show.Syka);
		LoadLvL1 load = Fill(Add<LoadLvL1>(), true);
		// Syka starts inactive and Lens sits inactive-free under Camer. "Dick" must hide Camer
		// itself while the Syka and Lens checks expect both active, and then level 2 is loaded.
		load.Syka.SetActive(false);
		GameObject lens = new GameObject("Lens");
		lens.transform.parent = load.Camer.transform;
		load.SendMessage("Dick");
		Active(false, load.Menyha, load.Label, load.Panel, load.Camer);
		Active(true, load.Syka, lens);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void EndMissionTurnsThePlayOffAndLoadsLevelThree()
	{
		Spawner spawner = Fill(Add<Spawner>(), true);
		TriggerDeath barrel = spawner.barrel.AddComponent<TriggerDeath>();
		HPNew bars = spawner.Player.AddComponent<HPNew>();
		// Syka starts inactive so "EndMission" is seen showing it, alongside disabling the barrel
		// trigger and the player's HPNew and loading level 3.
		spawner.Syka.SetActive(false);
		spawner.SendMessage("EndMission");
		Assert.False(barrel.enabled || bars.enabled);
		Active(false, spawner.Menuha, spawner.Panel, spawner.ButtonDver, spawner.ButtonYdar, spawner.Cam);
		Active(true, spawner.Syka);
		Assert.Equal(3, Application.loadedLevel);
	}

	class Listener : MonoBehaviour
	{
		/// <summary>
		/// Counts how many times the "NPC" message reaches this component.
		/// </summary>
		public int calls;
		void NPC() { calls++; }
	}

	[Fact]
	public void PidrBroadcastsNpcToSilaAndItsChildren()
	{
		// The Sila object and its child and grandchild each carry a Listener. "Pidr" must deliver
		// "NPC" to the whole hierarchy exactly once per object, giving counts 1, 1, 1.
		Listener sila = Add<Listener>("Sila"), child = Add<Listener>(), grandchild = Add<Listener>();
		child.transform.parent = sila.transform;
		grandchild.transform.parent = child.transform;
		Add<syka>(setup: s => s.Sila = sila.gameObject).SendMessage("Pidr");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { sila.calls, child.calls, grandchild.calls });
	}
}
