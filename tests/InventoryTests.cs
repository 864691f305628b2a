/*
 * Exercises InventoryManager through clicks, drags and key taps on a fixed window layout, and
 * reads the manager's private lists by field name to check where items ended up. The constructor
 * builds the shared scene: a Player-tagged transform, an ItemList of seven items, and a manager
 * whose windows, slot geometry and starting bag are set before one frame runs its start-up. The
 * slot helpers turn slot indices into screen centres from those window rectangles. The pointer
 * helpers feed mouse down, drag and up events through Host in the order a player's hand would.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The inventory scene: windows at fixed places, 40 px icons 5 px apart, four to a row, from
/// (10, 20) inside each window; a Small Bag of 4 to start with, and a player at the origin.
/// </summary>
public class InventoryTests : Scene
{
	/// <summary>
	/// Built anew by the constructor for each test, and every helper reaches the manager through
	/// this field.
	/// </summary>
	InventoryManager manager;
	Transform player;

	/// <summary>
	/// Each icon is a 1×1 texture named after its item. Host.Drawn reports a drawn texture by that
	/// name, as the "empty slot" count below relies on.
	/// </summary>
	static InventoryItem Item(string name, ItemType type, SlotType slot = SlotType.Bag, int size = 0)
	{
		return new InventoryItem { itemName = name, itemType = type, slotType = slot, containerSize = size, itemIcon = new Texture2D(1, 1) { name = name } };
	}

	public InventoryTests()
	{
		// Lootables are placed along z, so with the player at the origin their z is their distance
		// from it.
		player = new GameObject("Player") { tag = "Player" }.transform;
		// The inactive prefab's Rigidbody becomes the Potion's itemObject. Throwing a Potion away
		// later brings an object named Potion with that Rigidbody into the scene.
		GameObject prefab = new GameObject("Potion prefab");
		prefab.SetActive(false);
		InventoryItem potion = Item("Potion", ItemType.Consumable);
		potion.itemObject = prefab.AddComponent<Rigidbody>();
		InventoryItem sword = Item("Sword", ItemType.Weapon, SlotType.MainHand), shirt = Item("Shirt", ItemType.Clothing, SlotType.Chest);
		sword.weaponDamageMin = 4;
		sword.weaponDamageMax = 9;
		sword.weaponStrength = 2;
		shirt.healthBonus = 5;
		shirt.strengthBonus = 1;
		shirt.armorBonus = 3;
		InventoryItem amulet = Item("Amulet", ItemType.Clothing, SlotType.Neck);
		amulet.isUnique = true;
		// Two containers (4 and 8 slots), a consumable, two MainHand weapons, a Chest shirt and a
		// unique Neck amulet. Find looks them up by name.
		Add<ItemList>("Items", setup: l => l.items = new[] {
			Item("Small Bag", ItemType.Container, SlotType.Bag, 4), Item("Big Bag", ItemType.Container, SlotType.Bag, 8),
			potion, sword, Item("Axe", ItemType.Weapon, SlotType.MainHand), shirt, amulet });
		// This geometry fixes every screen coordinate below. A 40 px icon plus 5 px spacing gives
		// a 45 px pitch, and offSet (10, 20) plus half an icon puts inventory slot 0 at 500 + 10 +
		// 20 = 530, 100 + 20 + 20 = 140.
		manager = Add<InventoryManager>("Inventory", setup: m => {
			m.startingBag = "Small Bag";
			m.maxLootableDistance = 3;
			m.bagsSlotCount = 4;
			m.inventoryWidth = m.bagsSlotsWidth = 4;
			m.iconWidthHeight = 40;
			m.spacing = 5;
			m.offSet = new Vector2(10, 20);
			m.emptySlot = new Texture2D(1, 1) { name = "empty slot" };
			// Equipment slots sit 50 px apart at y 180 inside the character window, in the
			// MainHand, Chest, Neck order that the equipped list follows.
			m.equipmentSlots = new[] { Slot(SlotType.MainHand, 10), Slot(SlotType.Chest, 60), Slot(SlotType.Neck, 110) };
			Window(m.inventoryWindow, "Inventory", 500, 100, 200, 200);
			Window(m.bagWindow, "Bags", 500, 320, 200, 100);
			Window(m.characterWindow, "", 100, 100, 250, 300);
			Window(m.lootWindow, "", 300, 100, 150, 200);
			Window(m.approvalWindow, "", 300, 400, 170, 70);
			Window(m.tooltipWindow, "Tip", 750, 100, 200, 80);
			Window(m.messageWindow, "", 0, 700, 600, 50);
		});
		// One frame runs the manager's start-up, which equips the Small Bag and sizes the
		// inventory to its 4 slots.
		Host.Frame();
	}

	/// <summary>
	/// The icon is named "empty " plus the slot type, so an empty equipment slot can be recognised
	/// in the draw log.
	/// </summary>
	static EquipmentSlot Slot(SlotType type, float x)
	{
		return new EquipmentSlot { slotType = type, slotPosition = new Vector2(x, 180), slotIcon = new Texture2D(1, 1) { name = "empty " + type } };
	}

	static void Window(WindowDetails window, string title, float x, float y, float width, float height)
	{
		window.title = title;
		window.windowRect = new Rect(x, y, width, height);
	}

	// Centres of an inventory slot, a bag slot, an equipment slot and a loot row.
	static Vector2 InventorySlot(int i) { return new Vector2(530 + i % 4 * 45, 140 + i / 4 * 45); }
	/// <summary>
	/// Bag slots run along one row of the Bags window, so slot 0 sits at 500 + 10 + 20 = 530, 320 +
	/// 20 + 20 = 360.
	/// </summary>
	static Vector2 BagSlot(int i) { return new Vector2(530 + i * 45, 360); }
	/// <summary>
	/// Character window (100, 100) plus slotPosition (10 + 50i, 180) plus half an icon, so MainHand
	/// is at (130, 300) and Chest at (180, 300).
	/// </summary>
	static Vector2 EquipmentSlot(int i) { return new Vector2(130 + i * 50, 300); }
	/// <summary>
	/// Loot rows lie 35 px apart inside the loot window at (300, 100).
	/// </summary>
	static Vector2 LootRow(int i) { return new Vector2(365, 135 + i * 35); }
	/// <summary>
	/// outside lies in no window rectangle, while yes and no fall inside the approval window at
	/// (300, 400), 170 × 70.
	/// </summary>
	static readonly Vector2 outside = new Vector2(900, 600), yes = new Vector2(350, 440), no = new Vector2(420, 440);

	/// <summary>
	/// Button 1 is the right button, which equips, unequips and cancels in the tests below.
	/// </summary>
	static void Click(Vector2 at, int button = 0) { Click(at.x, at.y, button); }

	// Presses at one place and drags past dragThreshold to another; Drag lets go there.
	static void Lift(Vector2 from, Vector2 to)
	{
		Host.Mouse(EventType.MouseDown, 0, from.x, from.y);
		Host.Frame();
		Host.Mouse(EventType.MouseDrag, 0, to.x, to.y, new Vector2(20, 0));
		Host.Frame();
	}

	static void Drag(Vector2 from, Vector2 to)
	{
		Lift(from, to);
		Drop(to);
	}

	/// <summary>
	/// Two frames follow the release, so the drop has been handled before the test reads any list.
	/// </summary>
	static void Drop(Vector2 at)
	{
		Host.Mouse(EventType.MouseUp, 0, at.x, at.y);
		Host.Frames(2);
	}

	InventoryItem Find(string name) { return ItemList.Instance().item[name] as InventoryItem; }
	/// <summary>
	/// Items go in through AddItem in the order named, filling the first free slots, and a name may
	/// be given more than once.
	/// </summary>
	void Give(params string[] names) { foreach (string name in names) manager.AddItem(Find(name)); }
	/// <summary>
	/// Empty slots are null in the list and print as "-", so a four-slot bag holding a sword reads
	/// "Sword,-,-,-".
	/// </summary>
	string Names(string list) { return string.Join(",", Get<List<InventoryItem>>(manager, list).Select(i => i == null ? "-" : i.itemName)); }
	string Bags() { return string.Join(",", Get<List<BagSlot>>(manager, "bags").Select(b => b == null ? "-" : b.bagName)); }
	string Message() { return Get<string>(manager, "messageString"); }

	T Lootable<T>(string name, float distance) where T : LootableBase
	{
		T lootable = Add<T>(name, setup: l => l.isLootable = true);
		lootable.transform.position = new Vector3(0, 0, distance);
		return lootable;
	}

	[Fact]
	public void KeysAndButtonsOpenAndCloseTheWindows()
	{
		Tap(KeyCode.I);
		Assert.True(Shows("Inventory") && Shows("Bags"));
		Tap(KeyCode.C);
		Assert.True(Shows("Character"));
		Tap(KeyCode.B);
		Assert.False(Shows("Bags"));
		Assert.True(Shows(Message()));
		// Escape closes one thing at a time, newest first: the message, then Character, then
		// Inventory.
		Tap(KeyCode.Escape);
		Assert.False(Shows(Message()));
		Tap(KeyCode.Escape);
		Assert.False(Shows("Character"));
		Tap(KeyCode.Escape);
		Assert.False(Shows("Inventory"));
		Tap(KeyCode.I);
		// (510, 110) lies just inside the inventory window's top-left corner, and clicking there
		// closes Inventory and Bags together.
		Click(510, 110);
		Assert.False(Shows("Inventory") || Shows("Bags"));
		manager.DisplayMessage("Hello");
		Host.Frame();
		Assert.True(Shows("Hello"));
		// A click inside the message window at (0, 700) dismisses the message.
		Click(10, 710);
		Assert.False(Shows("Hello"));
	}

	[Fact]
	public void StartEquipsTheStartingBagFromTheItemList()
	{
		// The starting bag takes bag slot 0, and the inventory holds exactly its 4 slots, all
		// empty.
		Assert.Equal("Small Bag,-,-,-", Bags());
		Assert.Equal("-,-,-,-", Names("inventory"));
	}

	[Fact]
	public void ClickingALootableInReachOpensItsLootAndARowMovesTheItem()
	{
		// At distance 2 the crate is within maxLootableDistance 3.
		Lootable<LootableItem>("Crate", 2).lootItemName = "Sword";
		Host.Frame();
		GameObject.Find("Crate").SendMessage("OnMouseDown");
		Host.Frame();
		Assert.True(Shows("Crate") && Shows("Inventory") && Shows("Sword"));
		// Clicking the first loot row moves the Sword into the first free inventory slot.
		Click(LootRow(0));
		Assert.Equal("Sword,-,-,-", Names("inventory"));
		// Walking 10 units away closes the loot and inventory windows within 60 frames.
		player.position = new Vector3(0, 0, 10);
		Host.Frames(60);
		Assert.False(Shows("Crate") || Shows("Inventory"));
	}

	[Fact]
	public void LootingAtMaxLootableDistanceIsRefused()
	{
		// Exactly 3 is refused, so reach must be strictly less than maxLootableDistance, and the
		// refusal only logs.
		Lootable<LootableItem>("Crate", 3).lootItemName = "Sword";
		Host.Frame();
		GameObject.Find("Crate").SendMessage("OnMouseDown");
		Host.Frame();
		Assert.False(Shows("Crate"));
		Assert.Contains("Player too far away to loot this object!", Host.Logs);
	}

	[Fact]
	public void AFullInventoryTakesNothingFromTheLoot()
	{
		// Four axes fill the Small Bag's four slots, so taking the Sword fails: it stays in the
		// loot and the manager shows the message.
		Give("Axe", "Axe", "Axe", "Axe");
		Lootable<LootableItem>("Crate", 2).lootItemName = "Sword";
		Host.Frame();
		GameObject.Find("Crate").SendMessage("OnMouseDown");
		Click(LootRow(0));
		Assert.True(Shows("Sword"));
		Assert.Equal("Inventory is full!", Message());
	}

	[Fact]
	public void EmptiedLootableItemIsDestroyed()
	{
		LootableItem crate = Lootable<LootableItem>("Crate", 2);
		crate.lootItemName = "Potion";
		// With destroyWhenEmpty the crate is destroyed once its only item is taken, and its loot
		// window closes.
		crate.destroyWhenEmpty = true;
		Host.Frame();
		crate.SendMessage("OnMouseDown");
		Click(LootRow(0));
		Assert.False(crate);
		Assert.False(Shows("Crate"));
	}

	/// <summary>
	/// Every entry gets chance 100. A pick above 0 turns on pickItemsFromList with that many picks,
	/// while pick 0 leaves picking off and each entry rolls on its own chance, as the byChance
	/// table below shows.
	/// </summary>
	static LootTable Table(int pick, bool noDuplicates, params string[] names)
	{
		return new LootTable {
			details = new LootTableDetails { pickItemsFromList = pick > 0, numberOfItems = pick, pickNoDuplicateItems = noDuplicates },
			lootTable = names.Select(n => new LootItem { name = n, chance = 100 }).ToArray() };
	}

	[Fact]
	public void EmptiedLootableObjectFadesBeforeItIsDestroyed()
	{
		LootableObject chest = Lootable<LootableObject>("Chest", 2);
		chest.masterLootTable = new[] { Table(0, false, "Potion") };
		chest.destroyWhenEmpty = chest.fadeBeforeDestroying = true;
		chest.fadeDuration = 1;
		// The added Renderer supplies the material whose shader and colour the fade changes.
		Material paint = chest.gameObject.AddComponent<Renderer>().materials[0];
		Host.Frame();
		chest.SendMessage("OnMouseDown");
		Click(LootRow(0));
		Assert.False(Shows("Chest"));
		// 25 frames into a 1-second fade the shader is Transparent/Diffuse and alpha is near 0.5,
		// with the chest still present. 35 frames later it is destroyed.
		Host.Frames(25);
		Assert.Equal("Transparent/Diffuse", paint.shader.name);
		Assert.InRange(paint.color.a, 0.4f, 0.6f);
		Assert.True(chest);
		Host.Frames(35);
		Assert.False(chest);
	}

	[Fact]
	public void LootTablesRollByListChanceItemChanceAndPicks()
	{
		LootableObject chest = Lootable<LootableObject>("Chest", 2);
		LootTable never = Table(0, false, "Axe");
		never.details.chanceForList = true;
		LootTable byChance = Table(0, false, "Potion", "Amulet");
		byChance.lootTable[1].chance = 0;
		// Two no-duplicate picks from Sword, Shirt, Sword give Shirt and Sword. byChance gives
		// Potion but never the 0-chance Amulet. The never table and the two-Axe table together
		// leave one Axe.
		chest.masterLootTable = new[] { Table(2, true, "Sword", "Shirt", "Sword"), byChance, never, Table(2, false, "Axe", "Axe") };
		Host.Frame();
		chest.SendMessage("OnMouseDown");
		Host.Frame();
		// The names are sorted before comparing, so the order in which the tables roll does not
		// matter.
		Assert.Equal("Axe,Potion,Shirt,Sword", string.Join(",", Get<List<InventoryItem>>(manager, "contentList").Select(i => i.itemName).OrderBy(n => n)));
	}

	[Fact]
	public void ABadLootTableCancelsTheRollAndTheNextLootRollsAgain()
	{
		LootableObject chest = Lootable<LootableObject>("Chest", 2);
		Host.Frame();
		// Five shapes expected to cancel the roll: one pick from two copies of the unique Amulet,
		// picking switched on with zero picks, two picks from a single entry, and two no-duplicate
		// picks from a doubled Sword or from the Amulet with a Sword.
		LootTable[] bad = { Table(1, false, "Amulet", "Amulet"), Table(0, false, "Sword"), Table(2, false, "Sword"), Table(2, true, "Sword", "Sword"), Table(2, true, "Amulet", "Sword") };
		bad[1].details.pickItemsFromList = true;
		foreach (LootTable table in bad) {
			chest.masterLootTable = new[] { table };
			chest.SendMessage("OnMouseDown");
			// hasLoot stays false after each cancel, and the final good table shows that a later
			// OnMouseDown still rolls.
			Assert.False(Get<bool>(chest, "hasLoot"));
		}
		// Each cancel logs "Cancelling Loot Spawn!" once.
		Assert.Equal(5, Host.Logs.Count(l => l.Contains("Cancelling Loot Spawn!")));
		chest.masterLootTable = new[] { Table(1, false, "Sword") };
		chest.SendMessage("OnMouseDown");
		Assert.Equal("Sword", Get<List<InventoryItem>>(chest, "lootList").Single().itemName);
	}

	[Fact]
	public void AUniqueItemIsHandedOutOncePerSession()
	{
		LootableObject first = Lootable<LootableObject>("First", 2), second = Lootable<LootableObject>("Second", 2), third = Lootable<LootableObject>("Third", 2);
		// first and second share one table instance. The Amulet is unique, so once first takes it,
		// neither second nor third (picking one from its list) gets it.
		first.masterLootTable = second.masterLootTable = new[] { Table(0, false, "Amulet") };
		third.masterLootTable = new[] { Table(1, false, "Amulet") };
		Host.Frame();
		first.SendMessage("OnMouseDown");
		second.SendMessage("OnMouseDown");
		third.SendMessage("OnMouseDown");
		Assert.Single(Get<List<InventoryItem>>(first, "lootList"));
		Assert.Empty(Get<List<InventoryItem>>(second, "lootList"));
		Assert.Empty(Get<List<InventoryItem>>(third, "lootList"));
	}

	[Fact]
	public void ClickingAConsumableUsesIt()
	{
		// A left click on a consumable uses it up: the slot empties and the message names the
		// item.
		Give("Potion");
		Tap(KeyCode.I);
		Click(InventorySlot(0));
		Assert.Equal("-,-,-,-", Names("inventory"));
		Assert.Equal("Consuming the Potion", Message());
	}

	[Fact]
	public void RightClickEquipsSumsTheBonusesAndTakesBack()
	{
		Give("Sword", "Shirt", "Axe");
		Tap(KeyCode.I);
		// Right clicks equip the Sword to MainHand and the Shirt to Chest, and open the Character
		// window.
		Click(InventorySlot(0), 1);
		Click(InventorySlot(1), 1);
		Assert.Equal("Sword,Shirt,-", Names("equipped"));
		Assert.True(Shows("Character"));
		// The character window lists five figures in a column at x 215, 25 px apart from y 130,
		// and Last takes the latest repaint's text.
		Assert.Equal(new[] { "9", "4", "5", "1", "3" }, new[] { 130f, 155, 180, 205, 230 }.Select(y => Host.Drawn.Last(d => d.rect.x == 215 && d.rect.y == y).text));
		// Equipping the Axe over the Sword puts the Sword where the Axe was, in slot 2.
		Click(InventorySlot(2), 1);
		Assert.Equal("Axe,Shirt,-", Names("equipped"));
		Assert.Equal("-,-,Sword,-", Names("inventory"));
		// A right click on the Chest slot takes the Shirt back into the first free slot, 0.
		Click(EquipmentSlot(1), 1);
		Assert.Equal("Axe,-,-", Names("equipped"));
		Assert.Equal("Shirt,-,Sword,-", Names("inventory"));
	}

	[Fact]
	public void DragAndDropSwapsEquipsAndThrowsAway()
	{
		Give("Sword", "Potion");
		Tap(KeyCode.I);
		Tap(KeyCode.C);
		// Dropping on an empty slot moves the item there.
		Drag(InventorySlot(0), InventorySlot(2));
		Assert.Equal("-,Potion,Sword,-", Names("inventory"));
		// Dropping the Potion on the Sword swaps them and leaves the Sword held, and the click
		// puts it down in slot 1.
		Drag(InventorySlot(1), InventorySlot(2));
		Click(InventorySlot(1));
		Assert.Equal("-,Sword,Potion,-", Names("inventory"));
		// Dropping on the MainHand slot equips the Sword.
		Drag(InventorySlot(1), EquipmentSlot(0));
		Assert.Equal("Sword,-,-", Names("equipped"));
		// Releasing outside every window asks for confirmation. yes removes the Potion and spawns
		// its prefab 1 to 3 units from the player, moving at 2 along z.
		Lift(InventorySlot(2), outside);
		Click(outside);
		Assert.True(Shows("Remove Potion?"));
		Click(yes);
		Assert.Equal("-,-,-,-", Names("inventory"));
		GameObject dropped = Host.Objects.Single(o => o.name == "Potion");
		Assert.InRange(Vector3.Distance(dropped.transform.position, player.position), 1, 3);
		Assert.Equal(2, dropped.GetComponent<Rigidbody>().velocity.z);
	}

	[Fact]
	public void RightButtonNoAndEscapeKeepTheDraggedItem()
	{
		Give("Sword");
		Tap(KeyCode.I);
		// A right click while holding returns the Sword to the slot it came from, not the one
		// under the pointer.
		Lift(InventorySlot(0), InventorySlot(3));
		Click(InventorySlot(3), 1);
		Assert.Equal("Sword,-,-,-", Names("inventory"));
		Lift(InventorySlot(0), outside);
		Click(outside);
		// no closes the question, but the Sword stays held, so the inventory stays empty.
		Click(no);
		Assert.False(Shows("Remove Sword?"));
		Assert.Equal("-,-,-,-", Names("inventory"));
		// Clicking outside asks again. The first Escape closes the question and the second puts
		// the held Sword back in slot 0.
		Click(outside);
		Tap(KeyCode.Escape);
		Assert.False(Shows("Remove Sword?"));
		Tap(KeyCode.Escape);
		Assert.Equal("Sword,-,-,-", Names("inventory"));
	}

	[Fact]
	public void BagsAreEquippedSelectedFilledAndUnequipped()
	{
		Give("Big Bag");
		Tap(KeyCode.I);
		// Right-clicking a container in the inventory equips it as the next bag, and the list
		// grows to 4 + 8 = 12 slots.
		Click(InventorySlot(0), 1);
		Assert.Equal("Small Bag,Big Bag,-,-", Bags());
		Assert.Equal(12, Get<List<InventoryItem>>(manager, "inventory").Count);
		// A left click on bag slot 1 shows that bag, so the window draws its 8 empty slots.
		Click(BagSlot(1));
		Assert.Equal(8, Host.Drawn.Count(d => d.text == "empty slot"));
		Give("Potion");
		// Dropping onto bag slot 0 puts the Potion into the Small Bag's first slot, which is index
		// 0 of the whole list.
		Drag(InventorySlot(0), BagSlot(0));
		Assert.Equal("Potion,-,-,-,-,-,-,-,-,-,-,-", Names("inventory"));
		// Right-clicking the empty Big Bag unequips it. The list shrinks back to 4, and the bag
		// item takes the first free slot after the Potion.
		Click(BagSlot(1), 1);
		Assert.Equal("Small Bag,-,-,-", Bags());
		Assert.Equal("Potion,Big Bag,-,-", Names("inventory"));
	}

	[Fact]
	public void TheLastBagAndAFullBagStay()
	{
		Give("Potion");
		Tap(KeyCode.I);
		// A bag that holds an item cannot be removed.
		Click(BagSlot(0), 1);
		Assert.Equal("You cannot remove this bag! It is not empty!", Message());
		Click(InventorySlot(0));
		Click(BagSlot(0), 1);
		Assert.Equal("You must keep your last bag!", Message());
		// Once the Potion is used the bag is empty but still the only one. Throwing it away is
		// refused with the same message and no question.
		Lift(BagSlot(0), outside);
		Click(outside);
		Assert.Equal("You must keep your last bag!", Message());
		Assert.False(Shows("Remove Small Bag?"));
	}

	[Fact]
	public void AFullBagDroppedOnAnItemStaysABagWithItsItems()
	{
		Give("Big Bag");
		Tap(KeyCode.I);
		Click(InventorySlot(0), 1);
		// Five items fill the Small Bag's 4 slots and spill the Amulet into the Big Bag.
		Give("Potion", "Sword", "Shirt", "Axe", "Amulet");
		// Lifting the full Small Bag takes it out of the bag list, so only the Big Bag's 8 slots
		// remain. The drop on an item is refused with the not-empty message.
		Drag(BagSlot(0), InventorySlot(0));
		Assert.Equal("Amulet,-,-,-,-,-,-,-", Names("inventory"));
		Assert.Equal("You cannot remove this bag! It is not empty!", Message());
		// A right click cancels the drag, and the Small Bag comes back with its four items.
		Click(outside, 1);
		Assert.Equal("Potion,Sword,Shirt,Axe", string.Join(",", Get<List<InventoryItem>>(manager, "inventory").Where(i => i != null && i.itemName != "Amulet").Select(i => i.itemName)));
	}

	[Fact]
	public void AnEmptyBagDroppedOnABagItemSwapsAndThatBagEquipsEmpty()
	{
		Give("Big Bag");
		Tap(KeyCode.I);
		Click(InventorySlot(0), 1);
		Give("Small Bag");
		// Dropping the empty Big Bag on the Small Bag item swaps them: the Big Bag becomes an item
		// and the Small Bag is held. Dropping it on bag slot 1 equips it, giving 4 + 4 = 8 slots.
		Drag(BagSlot(1), InventorySlot(0));
		Drop(BagSlot(1));
		Assert.Equal("Small Bag,Small Bag,-,-", Bags());
		Assert.Equal("Big Bag,-,-,-,-,-,-,-", Names("inventory"));
	}

	[Fact]
	public void ABagDraggedOntoAnotherSwapsPlaces()
	{
		Give("Big Bag");
		Tap(KeyCode.I);
		Click(InventorySlot(0), 1);
		Give("Potion");
		// Swapping bag slots moves the items with their bags. The Potion, first in the Small Bag,
		// ends at index 8, after the Big Bag's 8 slots.
		Drag(BagSlot(0), BagSlot(1));
		Click(BagSlot(0));
		Assert.Equal("Big Bag,Small Bag,-,-", Bags());
		Assert.Equal("-,-,-,-,-,-,-,-,Potion,-,-,-", Names("inventory"));
	}

	[Fact]
	public void ABagDroppedWithTheRightButtonReplacesAnEquippedOne()
	{
		Give("Big Bag");
		Tap(KeyCode.I);
		// A right click on an equipped bag while holding another replaces it. The displaced Small
		// Bag is then held, and the click places it in slot 1.
		Lift(InventorySlot(0), BagSlot(0));
		Click(BagSlot(0), 1);
		Click(InventorySlot(1));
		Assert.Equal("Big Bag,-,-,-", Bags());
		Assert.Equal("-,Small Bag,-,-,-,-,-,-", Names("inventory"));
	}

	[Fact]
	public void HoveringAnItemAWornItemOrABagShowsItsFigures()
	{
		Give("Sword", "Shirt");
		Tap(KeyCode.I);
		// The Shirt is equipped so its figures can be read from the equipment slot. The text is
		// the name, then the numbers joined by "/": Sword 4/9/2 is min/max/strength, Shirt 5/1/3
		// is health/strength/armor, and a bag shows its size.
		Click(InventorySlot(1), 1);
		Assert.Equal("Tip", Shown(InventorySlot(0))[0]);
		Assert.Equal("Sword\n4/9/2", Shown(InventorySlot(0))[1]);
		Assert.Equal("Shirt\n5/1/3", Shown(EquipmentSlot(1))[1]);
		Assert.Equal("Small Bag\n4 slots", Shown(BagSlot(0))[1]);
	}

	// Rests the pointer there and reads the tooltip window's title and text from the repaint.
	static string[] Shown(Vector2 at)
	{
		Host.Mouse(EventType.MouseMove, 0, at.x, at.y);
		Host.Frame();
		// x ≥ 750 keeps only what the tooltip window at (750, 100) draws, and entries without text
		// are dropped, so index 0 is the title and index 1 the body.
		return Host.Drawn.Where(d => d.rect.x >= 750 && d.text != null).Select(d => d.text).ToArray();
	}
}
