using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loot source that rolls its contents from one or more weighted tables the first time it is
/// looted.
/// </summary>
[AddComponentMenu("Inventory Manager/Lootable Object")]
[System.Serializable]
public class LootableObject : LootableBase {
	public LootTable[] masterLootTable = new LootTable[1];
	private List<InventoryItem> lootList;

	public override void Loot () {
		if (!hasLoot) CreateLootList();
		inventoryManager.LootRequest(thisLootableObject, lootList);
		lootPanelOpen = true;
		StartCoroutine(TestDistance());
	}


	/// <summary>
	/// On any table configuration error, hasLoot is reset and the roll stops, so the next Loot
	/// rolls again from scratch.
	/// </summary>
	public virtual void CreateLootList () {
		hasLoot = true;
		lootList = new List<InventoryItem>();
		for (int t = 0; t < masterLootTable.Length; t++) {
			if (masterLootTable[t].details.chanceForList) {
				// listChance is a percentage. With 30, the table is skipped whenever the sample
				// exceeds 30, about 70% of the time.
				float sample = Random.Range(0.0f, 100.0f);
				if (sample > masterLootTable[t].details.listChance) {
					continue;
				}
			}
			LootItem[] currentLootTable = masterLootTable[t].lootTable;
			if (masterLootTable[t].details.pickItemsFromList) {
				List<InventoryItem> interimList = new List<InventoryItem>();
			 	// This first pass collects only unique items, so listing the same unique item
			 	// twice aborts. Repeated non-unique entries are allowed.
			 	int numberOfUniqueItemsInList = 0;
				for (int i = 0; i < currentLootTable.Length; i++) {
					 LootItem pickItem = currentLootTable[i];
					 InventoryItem dbItem = itemList.item[pickItem.name] as InventoryItem;
					 if (!interimList.Contains(dbItem)) {
					 	if (dbItem.isUnique) {
					 		interimList.Add(dbItem);
					 	}
					 } else {
					 	Debug.LogError("You have duplicate unique objects whithin this loot list.\nPlease remove all duplicate unique items from this loot table.\nCancelling Loot Spawn!");
						hasLoot = false;
					 	return;
					 }
				}
				
				if (masterLootTable[t].details.numberOfItems == 0) {
					Debug.LogError("You are trying to pick items from list, but are requesting '0' items.\nCancelling Loot Spawn!");
					hasLoot = false;
					return;
				}
				
				if (masterLootTable[t].details.numberOfItems > currentLootTable.Length) {
					Debug.LogError("You are trying to spawn more objects than the current loot table holds.\nCancelling Loot Spawn!");
					hasLoot = false;
					return;
				}
				
				// do a check to make sure that there are enough non-duplicate or duplicate items in the list to match the requested spawn
				if (masterLootTable[t].details.pickNoDuplicateItems) {
					interimList = new List<InventoryItem>();
					for (int i = 0; i < currentLootTable.Length; i++) {
						LootItem pickItem = currentLootTable[i];
						InventoryItem dbItem = itemList.item[pickItem.name] as InventoryItem;
						if (!interimList.Contains(dbItem)) {
							interimList.Add(dbItem);
						}
						if (dbItem.isUnique) numberOfUniqueItemsInList++;
					}
					
					// this checks for duplicates regardless of unique in the list
					if (masterLootTable[t].details.numberOfItems > interimList.Count) {
						Debug.LogError("You are asking for no duplicate items but have too many duplicate items in the list to meet your pick count without duplicates.\nPlease remove some duplicate items from this loot table.\nCancelling Loot Spawn!");
						hasLoot = false;
						return;
					}
			
					// this checks for duplicates in the list when UNIQUE items are present
					if (masterLootTable[t].details.numberOfItems > (interimList.Count - numberOfUniqueItemsInList)) {
						Debug.LogError("You are asking for no duplicate items but have too many UNIQUE & duplicate items in the list to meet your pick count without duplicates.\nPlease remove some duplicate items from this loot table.\nCancelling Loot Spawn!");
						hasLoot = false;
						return;
					}
				}
							
				// Picks at random and steps i back to retry whenever the item is already in the
				// list or a unique item was already granted. This repeats until numberOfItems
				// distinct items are added, or until no entry could be added any more.
				for (int i = 0; i < masterLootTable[t].details.numberOfItems && CanStillPick(currentLootTable); i++) {
					LootItem pickItem = currentLootTable[Random.Range(0, currentLootTable.Length)];
					InventoryItem dbItem = itemList.item[pickItem.name] as InventoryItem;
					if (!lootList.Contains (dbItem)) {
						if (dbItem.isUnique) {
							bool okToAdd = CheckUnique(dbItem.itemName);
							if (okToAdd) {
								lootList.Add(dbItem);
							} else {
								i--;
							}
						} else {
							lootList.Add(dbItem);
						}
					} else {
						i--;
					}
				}
			} else {
				for (int i = 0; i < currentLootTable.Length; i++) {
				 	LootItem pickItem = currentLootTable[i];
				 	float sample = Random.Range(0.0f, 100.0f);
				 	// Each entry rolls independently against its own percentage. A chance of 25
				 	// adds the item about one time in four.
				 	if (sample < pickItem.chance) {
						InventoryItem dbItem = itemList.item[pickItem.name] as InventoryItem;
						if (dbItem.isUnique) {
							bool okToAdd = CheckUnique(dbItem.itemName);
							if (okToAdd) {
								lootList.Add(dbItem);
							}
						} else {
							lootList.Add(dbItem);
						}
					}
				}
			}			
		}
	
		// Swaps each slot with a random slot anywhere in the list, so the window order does not
		// follow table order.
		InventoryItem temp = null;
	 	for (int i = 0; i < lootList.Count; i++) {
	 		temp = lootList[i];
	 		int randomIndex = Random.Range(0, lootList.Count);
	 		if (randomIndex != i) {
	 			lootList[i] = lootList[randomIndex];
	 			lootList[randomIndex] = temp;
	 		}
	 	}		
	}

	/// <summary>
	/// True while some entry of the table would still be added: not already in the list, and not a
	/// unique item already granted.
	/// </summary>
	public virtual bool CanStillPick (LootItem[] currentLootTable) {
		foreach (LootItem pickItem in currentLootTable) {
			InventoryItem dbItem = itemList.item[pickItem.name] as InventoryItem;
			if (!lootList.Contains(dbItem) && !(dbItem.isUnique && inventoryManager.uniqueItems.Contains(dbItem.itemName))) return true;
		}
		return false;
	}

	public override void UpdateLootList (List<InventoryItem> newLootList) {
		lootList = newLootList;
		if (destroyWhenEmpty) {
				for (int i = 0; i < lootList.Count; i++) {
				if (lootList[i] != null) {
					return;
				}
			}
			if (fadeBeforeDestroying) { 
				Debug.Log ("Destroy Fade"); 
				StartCoroutine(DestroyFade());
			} else {
				Debug.Log ("Destroy Now"); 
				DestroyNow();
			}
		}
	}

	public override void Main () {}
}
