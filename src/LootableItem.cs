/*
 * Lootable holding a single item, looked up by lootItemName in the ItemList on first loot. The
 * list is then reused, replaced by whatever the manager sends back, and can trigger destruction
 * once no entry is left.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Inventory Manager/Lootable Item")]
[System.Serializable]
public class LootableItem : LootableBase {
	public string lootItemName;
	private List<InventoryItem> lootList;

	public override void Loot () {
		if (!hasLoot) {
			hasLoot = true;
			lootList = new List<InventoryItem>();
			InventoryItem item = itemList.item[lootItemName] as InventoryItem;
			lootList.Add(item);
		}	
		inventoryManager.LootRequest(thisLootableObject, lootList);
		lootPanelOpen = true;
		StartCoroutine(TestDistance());
	}

	public override void UpdateLootList (List<InventoryItem> newLootList) {
		lootList = newLootList;
		if (destroyWhenEmpty) {
			// Any non-null entry means loot remains; an empty list or all-null entries lead to
			// destruction.
			for (int i = 0; i < lootList.Count; i++) {
				if (lootList[i] != null) {
					return;
				}
			}
			if (fadeBeforeDestroying) { 
				StartCoroutine(DestroyFade());
			} else {
				DestroyNow();
			}
		}
	}

	public override void Main () {}
}
