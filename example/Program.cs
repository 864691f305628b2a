/*
 * Builds one scene from stub objects and plays a scripted session on it. After each step it prints
 * what the GUI drew in the latest frame and the log lines that are new. Each object is made
 * inactive, given its components and fields, and only then activated, so everything is set when
 * SetActive(true) hands it to Host.Wake. Tap and Click each run one frame with the key or mouse
 * button down and a second with it released. Click aims at a Drawing taken from the previous
 * frame's Host.Drawn.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Takes Unity's place for one scene: a player, the item list, the inventory manager and a chest
/// in reach, built as a scene file would; then a player's input, frame by frame: open the
/// inventory, click the chest, take the sword, equip it, close the windows.
/// </summary>
public static class Program
{
	/// <summary>
	/// How many Host.Logs lines Show has already printed; each Show prints only the lines after
	/// this count, then raises it to the current total.
	/// </summary>
	static int logsShown;

	public static void Main()
	{
		Host.Clear();
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<PlayerStatsV2>();
		player.AddComponent<HPNew>();

		GameObject database = Inactive("Item List");
		database.AddComponent<ItemList>().items = new[] {
			Item("Small Bag", ItemType.Container, SlotType.Bag, 8),
			Item("Sword", ItemType.Weapon, SlotType.MainHand, 0),
			Item("Potion", ItemType.Consumable, SlotType.Bag, 0),
		};
		database.SetActive(true);

		GameObject manager = Inactive("Inventory Manager");
		InventoryManager inventory = manager.AddComponent<InventoryManager>();
		inventory.startingBag = "Small Bag";
		inventory.maxLootableDistance = 3;
		inventory.bagsSlotCount = 2;
		inventory.inventoryWidth = inventory.bagsSlotsWidth = 4;
		inventory.iconWidthHeight = 40;
		inventory.spacing = 5;
		inventory.offSet = new Vector2(10, 20);
		inventory.equipmentSlots[0] = new EquipmentSlot { slotName = "Main Hand", slotType = SlotType.MainHand, slotPosition = new Vector2(10, 180) };
		Window(inventory.inventoryWindow, "Inventory", 500, 100, 200, 120);
		Window(inventory.bagWindow, "Bags", 500, 240, 200, 80);
		Window(inventory.characterWindow, "", 100, 100, 250, 240);
		Window(inventory.lootWindow, "", 300, 100, 150, 200);
		Window(inventory.approvalWindow, "", 300, 400, 170, 70);
		Window(inventory.tooltipWindow, "Item", 750, 100, 200, 80);
		Window(inventory.messageWindow, "", 0, 700, 600, 50);
		manager.SetActive(true);

		GameObject chest = Inactive("Chest");
		// Two units from the player, who stays at the default zero position, so inside the
		// maxLootableDistance of 3 set above.
		chest.transform.position = new Vector3(0, 0, 2);
		LootableObject loot = chest.AddComponent<LootableObject>();
		loot.isLootable = true;
		loot.masterLootTable[0].lootTable = new[] { new LootItem { name = "Sword", chance = 100 }, new LootItem { name = "Potion", chance = 100 } };
		chest.SetActive(true);

		Host.Frame();
		Show("The scene starts");

		Tap(KeyCode.I);
		Show("I opens the inventory");

		chest.SendMessage("OnMouseDown");
		Host.Frame();
		Show("A click on the chest opens its loot");

		// Last throws if the previous frame drew no such button, so this step relies on the loot
		// window having been drawn in that frame.
		Click(Host.Drawn.Last(d => d.kind == "Button" && d.text == "Sword"), 0);
		Show("A click on the sword's row takes it");

		// Item names each icon texture after its item, so the recorded DrawTexture carries the
		// text Sword; button 1 is the right mouse button.
		Click(Host.Drawn.Last(d => d.kind == "DrawTexture" && d.text == "Sword"), 1);
		Show("A right click on the sword equips it");

		for (int i = 1; i <= 4; i++) {
			Tap(KeyCode.Escape);
			Show("Escape, press " + i);
		}
	}

	static GameObject Inactive(string name)
	{
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	static InventoryItem Item(string name, ItemType type, SlotType slot, int size)
	{
		return new InventoryItem { itemName = name, itemType = type, slotType = slot, containerSize = size, itemIcon = new Texture2D(1, 1) { name = name }, weaponDamageMin = 4, weaponDamageMax = 9 };
	}

	static void Window(WindowDetails window, string title, float x, float y, float width, float height)
	{
		window.title = title;
		window.windowRect = new Rect(x, y, width, height);
	}

	static void Tap(KeyCode key)
	{
		Host.Press(key);
		Host.Frame();
		Host.Release(key);
		Host.Frame();
	}

	static void Click(Drawing target, int button)
	{
		// Aims at the rect's centre: a Drawing at 300,120 sized 100 by 20 is clicked at 350,130.
		float x = target.rect.x + target.rect.width / 2, y = target.rect.y + target.rect.height / 2;
		Host.Mouse(EventType.MouseDown, button, x, y);
		Host.Frame();
		Host.Mouse(EventType.MouseUp, button, x, y);
		Host.Frame();
	}

	// What GUI drew in the last frame (boxes, labels, buttons with text) and what was logged since the last step.
	static void Show(string step)
	{
		Console.WriteLine("== " + step);
		// Distinct drops repeats because Drawing is a struct compared field by field; textures are
		// skipped since their text is only an icon name.
		foreach (Drawing d in Host.Drawn.Where(d => d.kind != "DrawTexture" && !string.IsNullOrEmpty(d.text)).Distinct())
			Console.WriteLine("   screen: " + d);
		foreach (string line in Host.Logs.Skip(logsShown)) Console.WriteLine("   log:    " + line.Replace("\n", " "));
		logsShown = Host.Logs.Count;
	}
}
