using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Class for storing inventory item data
/// </summary>
[System.Serializable]
public class InventoryItem 
{
	//item name
	public string itemName = "New Item";
	
	//icon
	public Texture itemIcon;
	
	//slot type
	public SlotType slotType = SlotType.Bag;
	
	//item type
	public ItemType itemType = ItemType.Consumable;
	
	//number of spaces this item will take up if it's a bag
	public int containerSize;
	
	//game object for the item (for dropping)
	public Rigidbody itemObject;
	
	//can only have one in inventory at a time
	public bool isUnique;
	
	//can it be dropped
	public bool isIndestructible;
	
	//is this item part of a quest
	public bool isQuestItem;
	
	//weapon damage
	public float weaponDamageMin;
	/// <summary>
	/// Upper bound paired with weaponDamageMin. Nothing here makes sure that Min stays at or below
	/// Max.
	/// </summary>
	public float weaponDamageMax;
	
	//weapon strength
	public float weaponStrength;
	
	//health bonus
	public float healthBonus;
	
	//strength bonus
	public float strengthBonus;
	
	//armor value
	public float armorBonus;
	
	//can be stacked
	public bool isStackable;
	
	//if stackable, how high can the stack go?
	public int stackSize;
	
	//destroy on use
	public bool destroyOnUse;
}

/// <summary>
/// Class for storing equipment slot data
/// </summary>
[System.Serializable]
public class EquipmentSlot
{
	//name of the slot
	public string slotName;
	
	//the slot type
	public SlotType slotType;
		
	//the graphic for the slot if an item is not in it
	public Texture2D slotIcon;
		
	//the slot window coordinates
	public Vector2 slotPosition;
		
	//the slot window area rectangle
	[HideInInspector] public Rect slotRect;
}

/// <summary>
/// Loot Table Class
/// </summary>
[System.Serializable]
public class LootTable
{
	//title of the loot table (only to keep track in the inspector)
	public string title;
	
	//configuration details
	public LootTableDetails details;
		
	//the array of loot table items
	public LootItem[] lootTable;
}

/// <summary>
/// Loot Table Details Class
/// </summary>
[System.Serializable]
public class LootTableDetails
{
	//if true, gives a chance for this loot list to be picked/dropped
	public bool chanceForList;
	
	//chance for a loot list to be picked/dropped
	public float listChance;
	
	//if true, will pick a random item from the list that matches its chance
	public bool pickItemsFromList;
		
	//number of items to pick and drop from the loot list
	public int numberOfItems;

	//pick items without repeating
	public bool pickNoDuplicateItems;
}

/// <summary>
/// Loot Item Class
/// </summary>
[System.Serializable]
public class LootItem
{
	//item prefab name
	public string name;
	
	//chance that this item will drop
	public float chance;
}

/// <summary>
/// Class for bag slot window data
/// </summary>
[System.Serializable]
public class BagSlot
{
	//name of the bag
	public string bagName;
	
	//icon
	public Texture2D bagIcon;
	
	//size of the bag
	public int bagSize;
	
	//original InventoryItem bag this BagSlot was made from
	public InventoryItem originalItem;
}

/// <summary>
/// Class for the settings of one inventory manager window
/// </summary>
[System.Serializable]
public class WindowDetails
{
	//title of the window
	public string title;
	
	//the window area rectangle
	public Rect windowRect;
	
	//the title area rectangle inside the window
	public Rect titleRect;
	
	//background image, drawn instead of a box if set
	public Texture2D backgroundImage;
}

/// <summary>
/// Class for storing drag and drop data
/// </summary>
[System.Serializable]
public class DragItem
{
	//item being dragged
	public InventoryItem draggedItem;
	
	//originating window from which the item was dragged
	public WindowType originalWindow = WindowType.None;
	
	//index of the drag item in the originating window
	public int originalIndex = -1;
	
	//if dragging a bag, hold that data here
	public BagSlot draggedBag;
	
	//if dragging into a bag with items in it, there will be
	//swappable data, hold them in this list
	public List<InventoryItem> swapList;
	
}
