using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's item database: the items set in the inspector, looked up by itemName. A name that
/// is not in the list gives null.
/// </summary>
[AddComponentMenu("Inventory/Item List"), Serializable]
public class ItemList : MonoBehaviour
{
    public virtual void Awake()
    {
        itemList = this;
        item = new Hashtable();
        foreach (InventoryItem listItem in items) item[listItem.itemName] = listItem;
    }

    public InventoryItem[] items;    // every item of the game
    public Hashtable item;           // the items by itemName, filled in Awake
    [NonSerialized]
    private static ItemList itemList; // this ItemList instance

    public static ItemList Instance() // for retrieving this ItemList instance
    {
        // Searches the scene only if no instance is set yet.
        if(!itemList) {
            itemList = (ItemList) FindObjectOfType(typeof(ItemList));
            if(!itemList) Debug.LogError("There needs to be one active ItemList script on a GameObject in your scene.");
        }
        return itemList;
    }
}
