/*
 * Runs an immediate-mode (OnGUI) inventory for one player: a slot grid for the selected bag, a bag
 * bar, equipment slots with summed stat bonuses, a loot list, and tooltip, message and
 * delete-confirmation windows. The slots of every bag live in one flat inventory list, laid out
 * bag after bag in bag-bar order, so GetBagsStartIndex turns a bag position into a list offset,
 * and equipping, removing or resizing a bag inserts or deletes that many entries. Mouse handling
 * is a small state machine shared through dragItem and the dragTargeted, isDragging and
 * doneDragging flags: a press on a slot records the source, enough movement lifts the item out of
 * it, a release over a slot drops or swaps it, and a click without movement uses, equips or
 * selects instead. Keys in Update and the close boxes only flip window flags, and OnGUI draws each
 * open window in a fixed order before it finishes drags and deletions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Awake stores this component in the static inventoryManager field, and Instance() returns that
/// reference, so other scripts reach whichever copy ran Awake last.
/// </summary>
[AddComponentMenu("Inventory/Inventory Manager"), Serializable]
public class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// Puts every window flag and stat total into a closed, zeroed state and opens only the message
    /// window with the key help. It gives equipped one null entry per equipment slot so the two
    /// arrays share indices, because DrawCharacterWindow and EquipItem read equipmentSlots[i] for
    /// each equipped[i].
    /// </summary>
    public virtual void Awake()
    {
        inventoryManager = this;
        // Falls back to a default-constructed GUISkin when none was assigned in the Inspector.
        if (!guiSkin) { guiSkin = new GUISkin (); }
        openInventoryWindow = false;
        openBagsWindow = false; 
        openCharacterWindow = false;
        openLootWindow = false;
        openMessageWindow = true;  
        maxDamage = 0;
        minDamage = 0;
        healthBonus = 0;
        strengthBonus = 0;
        armorBonus = 0;
        currentLootableItem = null;
        isDragging = false;
        dragItem = new DragItem ();
        emptyTrash = false;
        messageString = "Press 'C' for Character   Press 'I' for Inventory   Press 'B' for Bags";
        equipped = new List<InventoryItem>();          
        for(int i = 0; i < equipmentSlots.Length; i++) equipped.Add (null);
        // Each slot's on-screen rect comes from its Inspector position plus a square of
        // iconWidthHeight; e.g. slotPosition (20, 60) with iconWidthHeight 40 gives Rect(20, 60,
        // 40, 40), relative to the character window group.
        for(int i = 0; i < equipmentSlots.Length; i++) { 
            equipmentSlots[i].slotRect.x = equipmentSlots[i].slotPosition.x;
            equipmentSlots[i].slotRect.y = equipmentSlots[i].slotPosition.y;
            equipmentSlots[i].slotRect.width = iconWidthHeight;
            equipmentSlots[i].slotRect.height = iconWidthHeight;       
        }
    }

    /// <summary>
    /// Unity calls Start after every Awake, so it can look up the player and the item list here.
    /// The bag bar is built as bagsSlotCount empty entries before the starting bag is equipped,
    /// because EquipBag only fills existing null entries of bags.
    /// </summary>
    public virtual void Start()
    {
        // The transform found through the Player tag is where EmptyTrash spawns discarded items.
        playerTransform = GameObject.FindWithTag("Player").transform;
        itemList = ItemList.Instance();
        if(!itemList) Debug.Log("LootableObject.Start (): No Connection to ItemList");
        inventory = new List<InventoryItem> ();
        bags = new List<BagSlot> ();
        for(var i = 0; i < bagsSlotCount; i++) bags.Add (null);
        // startingBag is the key looked up in itemList.item; equipping that bag inserts
        // containerSize empty slots into the empty list, so inventory.Count equals that bag's size
        // afterwards.
        InventoryItem tempBag = itemList.item[startingBag] as InventoryItem;            
        // EquipBag already makes the first equipped bag current; this assignment repeats that for
        // entry 0, the first null entry it fills.
        if(EquipBag(tempBag)) currentBag = bags[0];


    }
    
    /// <summary>
    /// Handles the three window hotkeys and Escape on key release, so holding a key down toggles
    /// only once.
    /// </summary>
    public virtual void Update()
    {
        if(Input.GetKeyUp(KeyCode.I)){
            openInventoryWindow = !openInventoryWindow;
            // Hiding the inventory also hides the loot window; reopening the inventory does not
            // bring the loot window back.
            if(!openInventoryWindow) openLootWindow = false;
            if(openBagsWithInventory) openBagsWindow = openInventoryWindow;       
        }
    
        if(Input.GetKeyUp(KeyCode.C)){
            openCharacterWindow = !openCharacterWindow;
            // Opening the character sheet closes the loot window, and LootRequest in turn closes
            // the character sheet when looting starts.
            if(openCharacterWindow) openLootWindow = false;
        }
                    
        if(Input.GetKeyUp(KeyCode.B)) openBagsWindow = !openBagsWindow;
    
        if(Input.GetKeyUp(KeyCode.Escape)) EscapeSequence ();
    }


    
    /// <summary>
    /// Runs for each GUI event. It clears the tooltip text, draws the open windows in a fixed order
    /// (their slot handlers read the same Event), then advances the drag state machine and carries
    /// out a confirmed deletion. The windows run first, so a handler that calls currentEvent.Use()
    /// turns the event into EventType.Used before the checks below see it.
    /// </summary>
    public virtual void OnGUI()
    {
        Event currentEvent = Event.current;
        // Cleared once per pass, not per window, so a hover found in an earlier window survives
        // the later windows that copy currentToolTip into GUI.tooltip.
        currentToolTip = string.Empty;
        
        if(openInventoryWindow) DrawInventoryWindow (currentEvent);
        if(openBagsWindow) DrawBagWindow (currentEvent);
        if(openCharacterWindow) DrawCharacterWindow (currentEvent);
        if(openLootWindow) DrawLootWindow (currentEvent);
        if(openApprovalWindow) DrawApprovalWindow ();
        // Tooltip and message windows are drawn after the others, so IMGUI paints them on top.
        if(toolTip) DrawToolTipWindow ();     
        if(openMessageWindow) DrawMessageWindow ();      
        
        // Carrying state: an item has been lifted but not yet placed. Its icon is centred on the
        // pointer; e.g. with iconWidthHeight 40 and the pointer at (300, 200) it fills Rect(280,
        // 180, 40, 40).
        if(isDragging && !doneDragging) { 
            GUI.DrawTexture (new Rect (currentEvent.mousePosition.x - iconWidthHeight / 2, currentEvent.mousePosition.y - iconWidthHeight / 2, iconWidthHeight, iconWidthHeight), dragItem.draggedItem.itemIcon);

            switch(currentEvent.button)
            {                            
                case 0:
                    switch(currentEvent.type)
                    {
                        // A left press that gets here while carrying asks DestroyDraggedItem to
                        // delete the item; that method ignores presses over an open window, so
                        // clicks inside windows keep working.
                        case EventType.mouseDown:
                            DestroyDraggedItem (currentEvent);
                            currentEvent.Use ();
                            break;
                        
                        }
                        break;
                    
                case 1:
                    switch(currentEvent.type)
                    {
                        // A right release cancels the carry and returns the item to its source,
                        // unless the delete prompt is showing; a bag-window handler that already
                        // used this release keeps it from arriving here.
                        case EventType.mouseUp:
                            if(!openApprovalWindow) CancelDrag ();
                            break;
                        
                        }
                        break;
                }          
        } else if(isDragging && doneDragging) EndDragging ();
                    
        // dragTargeted means a press landed on a filled slot and dragItem already names its source
        // window and index; movement, not the press itself, turns that into a lift.
        if(dragTargeted)
        {

            if(currentEvent.button == 0 && currentEvent.isMouse)
            { 
                if(currentEvent.type == EventType.MouseDrag) { 
                    // delta is the pointer movement since the last drag event, so summing
                    // magnitudes measures path length; e.g. three 4-pixel moves give 12, which
                    // passes the default threshold of 10 on the third move.
                    dragDelta += currentEvent.delta.magnitude; 
                }
    
                // Lifting takes the item out of its source at once, so while carrying, the item
                // exists only in dragItem; a drop handler, CancelDrag or EmptyTrash then decides
                // where it ends up.
                if(!isDragging && dragDelta > dragThreshold) {
                    dragDelta = 0;
                    isDragging = true;
                    doneDragging = false;
                    
                    switch(dragItem.originalWindow)
                    {
                        case WindowType.Inventory:
                            // Only the slot is emptied; the number of inventory slots stays the
                            // same.
                            inventory[dragItem.originalIndex] = null;
                        
                        break;
                        
                        case WindowType.Bag: 
   
                            // Lifting a bag removes its slots from inventory and keeps their
                            // contents in dragItem.swapList, so the items travel with the bag.
                            if(PickUpBag (dragItem.draggedBag, dragItem.originalIndex))
                            {
                            } else { 
                                Debug.Log ("Cannot Pick Up this bag!");
                                DisplayMessage ("Cannot Pick Up this Bag!");
                            }
                                
                        break;
                        
                        case WindowType.Character:
                            // Dragging a piece off the character sheet recomputes the totals at
                            // once, so the sheet shows them without the lifted item.
                            equipped[dragItem.originalIndex] = null;
                            SummarizeEquippedItemBonuses (); 
                        
                        break;
                        
                    }
                }
            }
        }
        
        // Each plain release restarts the movement count for the next press.
        if(currentEvent.type == EventType.mouseUp) dragDelta = 0;
        
        // emptyTrash is set by the Yes button in DrawApprovalWindow earlier in this pass, so
        // confirmation and removal happen in the same event.
        if(emptyTrash) EmptyTrash ();
               
    }     
 
 
 
    /// <summary>
    /// Draws the grid for currentBag only, mapping grid position i to inventory[start + i], where
    /// start is the summed size of the equipped bags before currentBag. Empty slots accept drops;
    /// filled slots start drags, swap with the carried item, use consumables on a left click and
    /// equip clothing, weapons or bags on a right click.
    /// </summary>
    public virtual void DrawInventoryWindow(Event currentEvent)
    {    
        // With a background image, the title is placed by titleRect inside the window; otherwise a
        // plain GUI.Box shows the title. Every window below follows the same pattern.
        if(inventoryWindow.backgroundImage) { 
            GUI.DrawTexture (new Rect (inventoryWindow.windowRect), inventoryWindow.backgroundImage);
            GUI.BeginGroup (inventoryWindow.windowRect);
            GUI.Label (new Rect (inventoryWindow.titleRect), inventoryWindow.title);
            GUI.EndGroup ();
        } else {
            GUI.Box (inventoryWindow.windowRect, inventoryWindow.title);
        }

        // Everything after BeginGroup uses coordinates relative to windowRect, and IMGUI shifts
        // the mouse position the same way, so slot rects and pointer positions compare in window
        // space.
        GUI.BeginGroup (inventoryWindow.windowRect);
        
        // A 10x10 unlabeled button in the top-left corner acts as the close box; every closable
        // window uses the same spot.
        if(GUI.Button(new Rect (5, 5, 10, 10), string.Empty)) CloseInventoryWindow ();
        var row = 0;
        var col = 0;
        var currentslotIndex = 0;
        InventoryItem currentItem = null;
        var currentItemRect = new Rect ();
        var columnOffset = bags.IndexOf (currentBag);
        var lowerArrayIndex = GetBagsStartIndex (columnOffset);
        
        // Skips the grid when the inventory holds no slots at all.
        if(inventory.Count > 0)
        { 
            for(var i = 0; i < currentBag.bagSize; i++) {               
                // Row-major layout: with inventoryWidth 4, slot 6 lands in row 1, column 2; with
                // offSet (10, 30), iconWidthHeight 40 and spacing 5, its rect starts at (100, 75).
                row = i / inventoryWidth;                
                col = i % inventoryWidth;
                currentslotIndex = i + lowerArrayIndex;
                currentItem = inventory[currentslotIndex];               
                currentItemRect = new Rect (offSet.x + (col * (iconWidthHeight + spacing)), offSet.y + (row * (iconWidthHeight + spacing)), iconWidthHeight, iconWidthHeight);

                if(currentItem == null)
                {
                
                    GUI.DrawTexture (currentItemRect, emptySlot);
                
                    // A drop onto an empty slot needs the delete prompt to be closed and a real
                    // mouse event positioned over this slot.
                    if(!openApprovalWindow && currentEvent.isMouse && currentItemRect.Contains (currentEvent.mousePosition))
                    {
                        switch(currentEvent.button)
                        {
                            case 0:
                                switch(currentEvent.type)
                                {
                                    case EventType.mouseUp:
                                        // Only a release while carrying matters here; a release
                                        // after a finished drop just clears the drag state.
                                        if(isDragging) { 
                                            if(!doneDragging) {
                                                currentEvent.Use ();
                        
                                                // A bag may go into a grid slot as a plain item only
                                                // when it carries no items; otherwise it stays on
                                                // the cursor and a message explains why.
                                                if(dragItem.draggedItem.itemType == ItemType.Container) { 
                                                    if(dragItem.swapList != null && Enumerable.Count (dragItem.swapList, x => x != null)> 0) 
                                                    {
                                                        Debug.Log ("You cannot remove this bag! It is not empty!");
                                                        DisplayMessage ("You cannot remove this bag! It is not empty!");
                                                    } else {    
                                                        // Setting doneDragging lets OnGUI call EndDragging
                                                        // once the windows finish drawing.
                                                        inventory[currentslotIndex] = dragItem.draggedItem;
                                                        doneDragging = true;
                                                    }
                                                } else {     
                                                    inventory[currentslotIndex] = dragItem.draggedItem;
                                                    doneDragging = true;
                                                }
                                            } else EndDragging ();
                                        }
                                        break;                        
                                    }
                                break;                            

                        }
                     }
                } else {
                
                    GUI.DrawTexture (currentItemRect, currentItem.itemIcon);
                
                    // Hovering a filled slot fills the tooltip text even without a click.
                    if(!openApprovalWindow && currentItemRect.Contains (currentEvent.mousePosition))
                    { 
                        SetToolTip (currentItem);
                        
                        switch(currentEvent.button)
                        {
                           case 0:
                               switch(currentEvent.type)
                               {
                                   // A press only marks the slot as the drag source; the item is
                                   // not lifted until the pointer moves past dragThreshold in
                                   // OnGUI. The same record lets the matching release be
                                   // recognised as a click.
                                   case EventType.mouseDown:
                                       if(!isDragging) { 
                                           dragTargeted = true;
                                           dragItem.draggedItem = currentItem;
                                           dragItem.originalWindow = WindowType.Inventory;
                                           dragItem.originalIndex = currentslotIndex;  
                                       }
                                       break;
                                   case EventType.mouseUp:
                                       if(isDragging) { 
                                           if(!doneDragging){ 
                                               currentEvent.Use ();                                  
                                               // A lifted bag that still carries items stays on the
                                               // cursor here too, as on an empty slot.
                                               if(dragItem.draggedItem.itemType == ItemType.Container && dragItem.swapList != null && Enumerable.Count (dragItem.swapList, x => x != null)> 0) {
                                                   Debug.Log ("You cannot remove this bag! It is not empty!");
                                                   DisplayMessage ("You cannot remove this bag! It is not empty!");
                                               } else {
                                                   // Swap: the carried item takes this slot and the
                                                   // slot's previous item becomes the carried one, with
                                                   // this slot as its new source; doneDragging stays
                                                   // false, so the carry goes on.
                                                   inventory[currentslotIndex] = dragItem.draggedItem;
                                                   dragItem.draggedItem = currentItem;
                                                   dragItem.originalWindow = WindowType.Inventory;
                                                   dragItem.originalIndex = currentslotIndex;
                                                   // A bag put down here leaves its (empty) carried
                                                   // slots behind; the item now on the cursor has none.
                                                   dragItem.swapList = null;
                                               }
                                           } else EndDragging ();
                                       }
                                       // Click test: no lift happened and the release falls on the
                                       // slot the press recorded. A left click on a consumable
                                       // runs UseItem and empties the slot when it returns true;
                                       // other item types do nothing on a left click.
                                       if(!isDragging && dragItem.originalWindow == WindowType.Inventory && dragItem.originalIndex == currentslotIndex)
                                       {
                                           var itemConsumed = false;
                                           switch (currentItem.itemType)
                                           {
                                               case ItemType.Consumable:
                                                   itemConsumed = UseItem (currentItem);
                                                   if(itemConsumed){ 
                                                       inventory[currentslotIndex] = null;
                                                       // EndDragging clears the press record, so a later
                                                       // release on this slot is not read as a second
                                                       // click.
                                                       EndDragging ();
                                                   }                                            
                                                   break;
                                                   
                                           }
                                       }

                                       break;
                                   }
                               break;                               
                           
                            case 1:
                               switch(currentEvent.type)
                               {
                                   // A right press records the source the same way; OnGUI only
                                   // lifts on left-button movement, so right presses serve click
                                   // detection alone.
                                   case EventType.mouseDown:
                                       if(!isDragging) { 
                                           dragTargeted = true;
                                           dragItem.draggedItem = currentItem;
                                           dragItem.originalWindow = WindowType.Inventory;
                                           dragItem.originalIndex = currentslotIndex;    
                                       }
                                       break;
                                   case EventType.mouseUp: 
                                       // Right click on the same slot: clothing and weapons switch
                                       // to the character window and go through EquipItem, which
                                       // may swap an already equipped piece back into this slot;
                                       // bags go into the first free bag entry.
                                       if(!isDragging && dragItem.originalWindow == WindowType.Inventory && dragItem.originalIndex == currentslotIndex)
                                       {
                                           var thingEquipped = false;
                                           switch (currentItem.itemType)
                                           {
                                               case ItemType.Clothing:
                                                   openLootWindow = false;
                                                   openCharacterWindow = true;
                                                   thingEquipped = EquipItem (currentItem, currentslotIndex);
                                                   break;
                                                    
                                                case ItemType.Weapon:
                                                   openLootWindow = false;
                                                   openCharacterWindow = true;
                                                   thingEquipped = EquipItem (currentItem, currentslotIndex);
                                                   break;   

                                               case ItemType.Container:
                                                   inventory[currentslotIndex] = null; // fill slot with NULL to prevent false item count in EquipBag
                                                   // EquipBag inserts new empty slots, which can shift
                                                   // this item's index when the new bag sits before
                                                   // currentBag; emptying the slot beforehand removes
                                                   // the item whatever the shift, and on failure
                                                   // nothing was inserted, so it goes back to the same
                                                   // index.
                                                   thingEquipped = EquipBag (currentItem);
                                                   if(!thingEquipped) inventory[currentslotIndex] = currentItem; 
                                                   break;
                                           }
                                           // Only a successful equip recomputes the bonuses and
                                           // resets the click record.
                                           if(thingEquipped){ 
                                               SummarizeEquippedItemBonuses ();
                                               EndDragging ();
                                           }
                                       }
                                       break;                               
                                   }
                               break;                                                               
                        }                   
                   }    
                }
            }  
        }   

        // Copies the hover text into GUI.tooltip for DrawToolTipWindow and sets the toolTip flag
        // that OnGUI checks before drawing it.
        GUI.tooltip = currentToolTip;           
        toolTip = !string.IsNullOrEmpty (GUI.tooltip);
        GUI.EndGroup ();
    } 



    /// <summary>
    /// Draws one cell per entry of bags and highlights currentBag. Dropping a bag on an empty cell
    /// equips it, dropping an item on a bag moves it into that bag, dropping a bag on a bag swaps
    /// them with their contents, a right press while carrying a bag replaces the target with it, a
    /// left click selects a bag and a right click unequips an empty one.
    /// </summary>
    public virtual void DrawBagWindow(Event currentEvent)
    { 
    
        if(bagWindow.backgroundImage) {         
            GUI.DrawTexture (new Rect (bagWindow.windowRect), bagWindow.backgroundImage);
            GUI.BeginGroup (bagWindow.windowRect);
            GUI.Label (new Rect (bagWindow.titleRect), bagWindow.title);
            GUI.EndGroup ();
        } else {
            GUI.Box (bagWindow.windowRect, bagWindow.title);
        }
        
        GUI.BeginGroup (bagWindow.windowRect);
        
        if(GUI.Button(new Rect (5, 5, 10, 10), string.Empty)) CloseBagWindow ();
        var row = 0;
        var col = 0;
        BagSlot currentBagSlot = null;
        var currentBagRect = new Rect ();
        
        for(var i = 0; i < bags.Count; i++) { 
            // Same row-major layout as the inventory grid, with bagsSlotsWidth columns.
            row = i / bagsSlotsWidth;
            col = i % bagsSlotsWidth;
            currentBagSlot = bags[i];
            currentBagRect = new Rect (offSet.x + (col * (iconWidthHeight + spacing)), offSet.y + (row * (iconWidthHeight + spacing)), iconWidthHeight, iconWidthHeight);
            
            if(currentBagSlot == null)
            {            
                GUI.DrawTexture (currentBagRect, emptyBagSlot);
                
                if(currentBagRect.Contains (currentEvent.mousePosition))
                { 
                    switch(currentEvent.button)
                    {
                        case 0: 
                           switch(currentEvent.type)
                           {
                               case EventType.mouseUp:
                                   if(isDragging){ 
                                       if(!doneDragging) {
                                           currentEvent.Use ();
                                                        
                                           if(dragItem.draggedItem.itemType == ItemType.Container) {
                                               // A bag lifted from the bar brings its old contents
                                               // in swapList, which this overload writes back into
                                               // the new slots; a bag without a list gets empty
                                               // slots.
                                               if(dragItem.swapList != null) {
                                                   if(EquipBag (dragItem.draggedItem, i, dragItem.swapList)) {
                                                   doneDragging = true;
                                                   } else {
                                                       Debug.Log ("Cannot Equip this Bag!");
                                                       DisplayMessage ("Cannot Equip this Bag!");
                                                   }
                                               } else {
                                                   if(EquipBag (dragItem.draggedItem, i)) {
                                                       doneDragging = true;
                                                   } else {
                                                       Debug.Log ("Cannot Equip this Bag!");
                                                       DisplayMessage ("Cannot Equip this Bag!");
                                                   }
                                               }
                                            } else {
                                                // Only container items can take a bag cell; anything
                                                // else stays on the cursor.
                                                Debug.Log ("Cannot Equip this Item! Only Bags may be Equipped here!");
                                               DisplayMessage ("Cannot Equip this Item! Only Bags may be Equipped here!");
                                           }
                                       } else EndDragging ();
                                    }
                                    break;                    
                                
                                }
                            break;                               
                        }                         
                    } 
                } else {
                    
                    GUI.DrawTexture (currentBagRect, currentBagSlot.bagIcon);
            
                    // Reference comparison: the selected bag gets the selectedBagSlot overlay
                    // drawn over its icon.
                    if(currentBagSlot == currentBag) 
                    {
                        GUI.DrawTexture (currentBagRect, selectedBagSlot);
                    }
                    
                    if(currentBagRect.Contains (currentEvent.mousePosition))
                    { 
                        SetToolTip (currentBagSlot);                
                        switch(currentEvent.button)
                        {
                           case 0:
                               switch(currentEvent.type)
                               {
                                   case EventType.mouseDown:
                                       if(!isDragging) {
                                           dragTargeted = true;
                                           // A bag drag records both the item the bag was built
                                           // from and the BagSlot itself, which PickUpBag needs
                                           // once the lift starts.
                                           dragItem.draggedItem = currentBagSlot.originalItem;
                                           dragItem.originalWindow = WindowType.Bag;
                                           dragItem.originalIndex = i;
                                           dragItem.draggedBag = currentBagSlot;
                                       }
                                       break;                                    
                                   case EventType.mouseUp:
                                        // A left click without movement on the same bag makes it
                                        // current, which switches the range of slots the inventory
                                        // window shows.
                                        if(!isDragging && dragItem.originalWindow == WindowType.Bag && dragItem.originalIndex == i){
                                           currentBag = currentBagSlot;
                                           EndDragging ();
            
                                       } else if(isDragging){ 
                                           if(!doneDragging) {

                                               // An item carried from the grid or the character
                                               // sheet goes into the first empty slot of the bag
                                               // under the pointer; a carried bag is swapped with
                                               // this one instead, and the old bag with its
                                               // contents stays on the cursor.
                                               if(dragItem.originalWindow != WindowType.Bag)
                                               {                                               
                                                   if(MoveItemToBag (currentBagSlot, i)) {
                                                       DisplayMessage ("Item " + dragItem.draggedItem.itemName + " has been moved!");                                               
                                                       doneDragging = true;
                                                   }
                                               } else {
                                                   if(dragItem.draggedItem.itemType == ItemType.Container)
                                                   {
                                                       if(SwapBag (currentBagSlot, i)) Debug.Log ("Bags Swapped!"); else Debug.Log ("Cannot Swap this Bag!");
                                                   }
                                               }
                                           } else EndDragging ();
                                       }
                                       break;
                                   }
                               break;                               
                           
                           case 1:
                               switch(currentEvent.type)
                               {
                                   case EventType.mouseDown:
                                       // A right press while carrying a bag calls ReplaceBag,
                                       // which accepts only a bag with no carried items, and the
                                       // cell becomes current whatever the outcome; Use keeps
                                       // later handlers from acting on this press.
                                       if(isDragging) { 
                                           Event.current.Use ();
                                           if(dragItem.draggedItem.itemType == ItemType.Container) {
                                               if(!ReplaceBag (currentBagSlot, i))Debug.Log ("Cannot Swap this Bag!");
                                           }
                                           currentBag = currentBagSlot;
                                       }
                                       break;
                                   case EventType.mouseUp:
                                       // A right click unequips the bag only when GetContentCount
                                       // finds no items in it, because UnEquipBag deletes its
                                       // slots along with whatever they hold.
                                       if(!isDragging){ 
                                           if(GetContentCount (currentBagSlot)> 0) 
                                           {
                                               Debug.Log ("You cannot remove this bag! It is not empty!");
                                               DisplayMessage ("You cannot remove this bag! It is not empty!");
                                           } else if(UnEquipBag (currentBagSlot, i)) 
                                           Debug.Log ("FullBagSlot: LeftButton: MouseUp: UnEquipBag: Bag Unequipped");
                                        } else if(isDragging) { 
                                           // While carrying, the right release is used here so
                                           // OnGUI does not treat it as a cancel, which keeps a
                                           // just-replaced bag on the cursor.
                                           currentEvent.Use ();
                                           if(doneDragging) EndDragging ();
                                       }
                                       break;
                                   }
                               break;

                        }
                    }
                }
            }
           
       GUI.tooltip = currentToolTip;
       toolTip = !string.IsNullOrEmpty (GUI.tooltip);
       GUI.EndGroup ();    
    }



    /// <summary>
    /// Draws each equipment slot at its precomputed rect, accepts drops of items whose slotType
    /// matches, swaps with an equipped piece on drop, unequips into the inventory on a right click,
    /// and then lists the five totals kept by SummarizeEquippedItemBonuses.
    /// </summary>
    public virtual void DrawCharacterWindow(Event currentEvent)
    {
      
        if(characterWindow.backgroundImage) {
                GUI.DrawTexture (new Rect (characterWindow.windowRect), characterWindow.backgroundImage);
                GUI.BeginGroup (characterWindow.windowRect);
                // This window is titled with playerName rather than a fixed title.
                GUI.Label (new Rect (characterWindow.titleRect), playerName);
                GUI.EndGroup ();
        } else { 
            GUI.Box (characterWindow.windowRect, playerName);
        }
        
        GUI.BeginGroup (characterWindow.windowRect);
        if(GUI.Button(new Rect (5, 5, 10, 10), string.Empty)) CloseCharacterWindow ();
        
        EquipmentSlot currentSlot = null;
        InventoryItem currentEquippedItem = null;
        var currentEquippedRect = new Rect ();

        // equipped and equipmentSlots share indices, both sized in Awake.
        for(var i = 0; i < equipped.Count; i++) {                                                       
            currentSlot = equipmentSlots[i];
            currentEquippedRect = currentSlot.slotRect;
            currentEquippedItem = equipped[i];
            
            if(currentEquippedItem == null) 
            {
                GUI.DrawTexture (currentEquippedRect, currentSlot.slotIcon);
                
                if(!openApprovalWindow && currentEvent.isMouse && currentEquippedRect.Contains (currentEvent.mousePosition))
                {
                    switch(currentEvent.button)
                    { 
                       case 0: // Left Mouse Button
                           switch(currentEvent.type)
                           {
                                case EventType.mouseUp:                               
                                    if(isDragging) {
                                        if(!doneDragging) {
                                            currentEvent.Use ();                    
                                            
                                            // A matching slotType is placed straight into this
                                            // slot; otherwise EquipItem looks for any other free
                                            // slot of the item's type, so a drop on the wrong
                                            // empty slot can still equip the item elsewhere.
                                            if(dragItem.draggedItem.slotType == currentSlot.slotType) 
                                            {
                                                equipped[i] = dragItem.draggedItem;
                                                SummarizeEquippedItemBonuses ();
                                                doneDragging = true;
                                            } else if(EquipItem (dragItem.draggedItem))
                                            {
                                                doneDragging = true;
                                            } else {
                                                Debug.Log ("You cannot place this item in this slot!");
                                                DisplayMessage ("You cannot place this item in this slot!");
                                            }
                                        } else EndDragging ();
                                }
                                break;
                            }
                        break;                        
                    }
                }
            } else {
            
                GUI.DrawTexture (currentEquippedRect, equipped[i].itemIcon);
                
                if(!openApprovalWindow && currentEquippedRect.Contains (currentEvent.mousePosition))
                { 
                    SetToolTip (currentEquippedItem); 
                        
                    switch(currentEvent.button)
                    {
                       case 0:
                           switch(currentEvent.type)
                           {
                               case EventType.mouseDown:       
                                   if(!isDragging) { 
                                       dragTargeted = true;
                                       dragItem.draggedItem = currentEquippedItem;
                                       dragItem.originalWindow = WindowType.Character;
                                       dragItem.originalIndex = i;
                                   }                                
                                   break;
                                   
                               case EventType.mouseUp:
                                   if(isDragging) { 
                                       if(!doneDragging) {
                                           currentEvent.Use ();
                                           // Same type: the carried item and the equipped piece
                                           // trade places, and the carry goes on with the old
                                           // piece, sourced from this slot. Otherwise the carried
                                           // item goes to a free slot of its own type if one
                                           // exists.
                                           if(dragItem.draggedItem.slotType == currentSlot.slotType) 
                                           {  
                                               equipped[i] = dragItem.draggedItem;
                                               dragItem.draggedItem = currentEquippedItem;
                                               dragItem.originalWindow = WindowType.Character;
                                               dragItem.originalIndex = i;
                                               SummarizeEquippedItemBonuses ();
                                           } else if(EquipItem (dragItem.draggedItem)) {
                                           doneDragging = true;
                                           } else { 
                                               Debug.Log ("You cannot place this item in this slot!");
                                               DisplayMessage ("You cannot place this item in this slot!");
                                           }
                                       } else EndDragging ();
                                   }
                                   break;                            
                               }
                           break;                               
                       
                        case 1:
                           switch(currentEvent.type)
                           {
                               case EventType.mouseDown:
                                   Debug.Log ("Character/full/button1/down");
                                   if(!isDragging) { 
                                       dragTargeted = true;
                                       dragItem.draggedItem = currentEquippedItem;
                                       dragItem.originalWindow = WindowType.Character;
                                       dragItem.originalIndex = i;
                                   }
                                   break;
                               case EventType.mouseUp:
                                   Debug.Log ("Character/full/button1/up");                                   
                                   Debug.Log ("isDragging: " + isDragging + " dragItem.originalWindow: " + dragItem.originalWindow + " dragItem.originalIndex: " + dragItem.originalIndex);
                                       // Right click on the same filled slot moves the piece into
                                       // the inventory through AddItem; it stays equipped when the
                                       // inventory has no empty slot.
                                       if(!isDragging && dragItem.originalWindow == WindowType.Character && dragItem.originalIndex == i)
                                       {                      
                                           if(AddItem (equipped[i])) 
                                           {
                                               equipped[i] = null;
                                               SummarizeEquippedItemBonuses ();
                                           }
                                       }
                                   break;
                            }
                           break;
                    }   
                }
            }
        }

        // Two label columns, names at x 40 and values at x 115, stepped down 25 pixels per row by
        // AddRects, so the rows sit at y 30, 55, 80, 105 and 130.
        var bonusPos = new Rect (40, 30, 100, 30);
        var sumPos = new Rect (115, 30, 100, 30);                    
        var verOffSet = new Rect (0, 25, 0, 0);     
        
        GUI.Label (bonusPos, "Max Dam: ");
        GUI.Label (sumPos, maxDamage.ToString ());                    
        bonusPos = AddRects (bonusPos, verOffSet);
        sumPos = AddRects (sumPos, verOffSet);
    
        GUI.Label (bonusPos, "Min Dam: ");                    
        GUI.Label (sumPos, minDamage.ToString ());                    
        bonusPos = AddRects (bonusPos, verOffSet);
        sumPos = AddRects (sumPos, verOffSet);
    
        GUI.Label (bonusPos, "Health ++: ");
        GUI.Label (sumPos, healthBonus.ToString ());
        bonusPos = AddRects (bonusPos, verOffSet);
        sumPos = AddRects (sumPos, verOffSet);

        GUI.Label (bonusPos, "Strength ++: ");
        GUI.Label (sumPos, strengthBonus.ToString ());                    
        bonusPos = AddRects (bonusPos, verOffSet);
        sumPos = AddRects (sumPos, verOffSet);
    
        GUI.Label (bonusPos, "Armor ++: ");
        GUI.Label (sumPos, armorBonus.ToString ());                                        
                                               
        GUI.tooltip = currentToolTip;    
        toolTip = !string.IsNullOrEmpty (GUI.tooltip);        
        GUI.EndGroup ();
    }



    /// <summary>
    /// Lists the non-null entries of contentList as buttons in a scroll view; clicking one while
    /// not carrying moves it into the inventory through AddItem, removes it from the list and hands
    /// the list back to the lootable object.
    /// </summary>
    public virtual void DrawLootWindow(Event currentEvent)
    {    

        if(lootWindow.backgroundImage) { 
            GUI.DrawTexture (new Rect (lootWindow.windowRect), lootWindow.backgroundImage);
            GUI.BeginGroup (lootWindow.windowRect);
            // The title is the looted object's name, so currentLootableItem has to be set;
            // LootRequest assigns it before it opens this window.
            GUI.Label (new Rect (lootWindow.titleRect), currentLootableItem.name);
            GUI.EndGroup ();
        } else {
            GUI.Box (lootWindow.windowRect, currentLootableItem.name);
        }

        GUI.BeginGroup (lootWindow.windowRect);
        
        if(GUI.Button(new Rect (5, 5, 10, 10), string.Empty)) CloseLootWindow ();  
        var row = 0;
        var currentRect = new Rect ();
        
        // The view is 140x170 pixels and the content is 35 pixels per list entry, null entries
        // included; e.g. 6 entries need 210 pixels and scroll.
        lootWindowScrollPosition = GUI.BeginScrollView (new Rect (5, 20, 140, 170), lootWindowScrollPosition, new Rect (0, 0, 120, 35 * contentList.Count));        
        for(var i = 0; i < contentList.Count; i++) {
            if(contentList[i] != null)
            { 
                // SetToolTip runs for every entry, so each button carries its own text in its
                // GUIContent; IMGUI reports that text in GUI.tooltip only for the hovered button.
                SetToolTip (contentList[i]);
                currentRect = new Rect(0, row, 120, 30);            
                
                // The button is evaluated before !isDragging, so a click while carrying is still
                // taken by the button but loots nothing.
                if(GUI.Button (currentRect, new GUIContent(contentList[i].itemName, contentList[i].itemIcon, currentToolTip)) && !isDragging)
                {
                    if(AddItem (contentList[i]))
                    { 
                        // A successful loot removes the entry and may narrow the window through
                        // UpdateLootListWidth.
                        contentList.RemoveAt (i);
                        UpdateLootListWidth ();
                    } else Debug.Log ("Cannot Loot Item!");
                    
                    // The lootable object receives the current list after every click, whether or
                    // not the item fit.
                    currentLootableItem.UpdateLootList (contentList);
                }
                // row advances only for drawn entries, so null entries leave no gap.
                row += 35;
            }
        }                                                    
        GUI.EndScrollView ();        
        // Unlike the other windows, this one does not copy currentToolTip into GUI.tooltip; it
        // reads whatever the hovered button left there.
        toolTip = !string.IsNullOrEmpty (GUI.tooltip);
        GUI.EndGroup ();      
    }



    /// <summary>
    /// Asks to confirm deleting the carried item. Yes sets emptyTrash for OnGUI to act on at the
    /// end of this pass, while No and the close box call ResetTrash, which leaves the item on the
    /// cursor.
    /// </summary>
    public virtual void DrawApprovalWindow()
    {
        // DestroyDraggedItem opens this window only while an item is carried, so draggedItem is
        // set here.
        var approvalString = string.Concat("Remove ", dragItem.draggedItem.itemName, "?");

        if(approvalWindow.backgroundImage) {
            GUI.DrawTexture (new Rect (approvalWindow.windowRect), approvalWindow.backgroundImage);
            GUI.BeginGroup (approvalWindow.windowRect);
            GUI.Label (new Rect (approvalWindow.titleRect), approvalString);
            GUI.EndGroup ();
        } else {
            GUI.Box(approvalWindow.windowRect, approvalString);
        }
     
        GUI.BeginGroup (approvalWindow.windowRect);
        if(GUI.Button(new Rect (5, 5, 10, 10), string.Empty)) ResetTrash ();
        if(GUI.Button(new Rect (25, 25, 50, 30), "Yes"))
        {
            emptyTrash = true;
            openApprovalWindow = false;
        }
        
        if(GUI.Button(new Rect (95, 25, 50, 30), "No")) ResetTrash ();
        GUI.EndGroup ();        
    }



    /// <summary>
    /// Shows GUI.tooltip, the text left by the windows drawn before it, in a fixed 170x50 label.
    /// </summary>
    public virtual void DrawToolTipWindow()
    {

        if(tooltipWindow.backgroundImage) { 
            GUI.DrawTexture (new Rect (tooltipWindow.windowRect), tooltipWindow.backgroundImage);
            GUI.BeginGroup (tooltipWindow.windowRect);
            GUI.Label (new Rect (tooltipWindow.titleRect), tooltipWindow.title);
            GUI.EndGroup ();
        } else {
            GUI.Box (tooltipWindow.windowRect, tooltipWindow.title);
        }
        
        GUI.BeginGroup (tooltipWindow.windowRect);
        GUI.Label (new Rect (10, 15, 170, 50), GUI.tooltip);
        GUI.EndGroup ();        
    }



    /// <summary>
    /// Shows the latest DisplayMessage text; its close box also clears that text.
    /// </summary>
    public virtual void DrawMessageWindow()
    {

        if(messageWindow.backgroundImage) { 
            GUI.DrawTexture (new Rect (messageWindow.windowRect), messageWindow.backgroundImage);
        } else { 
            GUI.Box (messageWindow.windowRect, string.Empty);
        }

        GUI.BeginGroup (messageWindow.windowRect);        
        if(GUI.Button(new Rect (5, 5, 10, 10), string.Empty)) {
            messageString = string.Empty;
            openMessageWindow = false;
        }        
        
        GUI.Label (new Rect (20, 0, 400, 50), messageString);
        GUI.EndGroup ();        
        
    }



    /// <summary>
    /// Each Escape press undoes one thing, in this order: the delete prompt, then a carry (returned
    /// to its source), then the message, loot, character and finally inventory windows. The bag
    /// window only closes together with the inventory.
    /// </summary>
    public virtual void EscapeSequence()
    {    
        if(openApprovalWindow) { ResetTrash (); return; }       
        if(isDragging) { CancelDrag (); return; }          
        if(openMessageWindow) { openMessageWindow = false; return; }        
        if(openLootWindow) { openLootWindow = false; return; }                 
        if(openCharacterWindow) { openCharacterWindow = false; return; }
        if(openInventoryWindow) { 
            openInventoryWindow = false; 
            openBagsWindow = false;
            return; 
        }
    }


    
    /// <summary>
    /// Four entries fit the 170-pixel view at 35 pixels each (140); from the fifth (175) a
    /// scrollbar appears, so the window widens from 130 to 150 pixels.
    /// </summary>
    public virtual void UpdateLootListWidth()
    {
        lootWindow.windowRect.width = contentList.Count <= 4? 130 : 150;
    }



    /// <summary>
    /// Handles a loot request from a lootable object. A different object first gets the current
    /// list back and its window flag cleared, then becomes the source with its list and a reset
    /// scroll position; a repeat request from the same object toggles the loot window instead.
    /// Either way the character window closes and the object learns the final open state.
    /// </summary>
    public virtual void LootRequest(LootableBase newLootableItem, List<InventoryItem> newContentList)
    {
        if(currentLootableItem != newLootableItem)
        {
            
            if(currentLootableItem != null){ 
                currentLootableItem.UpdateLootList (contentList);
                currentLootableItem.LootWindowToggle (false);
            }
                       
            currentLootableItem = newLootableItem;
            contentList = newContentList;
            lootWindowScrollPosition = Vector2.zero;
            openLootWindow = true;
            openInventoryWindow = true;
            openCharacterWindow = false;
        
        } else {
        
            openLootWindow = !openLootWindow;
            if(openLootWindow) openInventoryWindow = true;
            openCharacterWindow = false; 
        }
        
        if(openBagsWithInventory) openBagsWindow = openInventoryWindow;       
        // Tells the object whether its loot window ended up open.
        currentLootableItem.LootWindowToggle (openLootWindow);  
        UpdateLootListWidth ();
          
    }

                
    /// <summary>
    /// Closes loot and inventory when the player moves out of range; the character window is left
    /// as it is.
    /// </summary>
    public virtual void LootableObjectOutofRange()
    {
        openLootWindow = false;
        openInventoryWindow = false;
        if(openBagsWithInventory) openBagsWindow = openInventoryWindow;     
    }


    
    /// <summary>
    /// Puts an item in the first empty slot of currentBag and, if that bag is full, in the lowest
    /// empty index anywhere in inventory, which may belong to an earlier bag. Returns false and
    /// shows a message when no slot is empty.
    /// </summary>
    public virtual bool AddItem(InventoryItem item)
    {
        var columnOffset = bags.IndexOf (currentBag);
        var lowerArrayIndex = GetBagsStartIndex (columnOffset);
    
        for(var i = 0; i < currentBag.bagSize; i++)
        { 
            if(inventory[i + lowerArrayIndex] == null)
            {
                inventory[i + lowerArrayIndex] = item;
                return true;
            }
        }
        
        for(var i = 0; i < inventory.Count; i++){ 
            if(inventory[i] == null)
            {
                inventory[i] = item;
                return true;
            }
        }
        
        Debug.Log ("Inventory is full");
        DisplayMessage ("Inventory is full!");
        return false;
    }



    /// <summary>
    /// Places dragItem.draggedItem in the first empty slot of the bag at currentBagIndex, found
    /// through that index's offset. It leaves the carried item set, so the caller ends the carry by
    /// setting doneDragging.
    /// </summary>
    public virtual bool MoveItemToBag(BagSlot thisBag, int currentBagIndex)
    {
        var lowerArrayIndex = GetBagsStartIndex (currentBagIndex);
        for(var i = 0; i < thisBag.bagSize; i++)
        {
            if(inventory[i + lowerArrayIndex] == null)
            {
                inventory[i + lowerArrayIndex] = dragItem.draggedItem;
                return true;
            }    
        }
        Debug.Log ("You cannot move this item! This bag is full!");
        DisplayMessage ("You cannot move this item! This bag is full!");
        return false;
    }
 


    /// <summary>
    /// Consuming only posts a message and returns true; the grid handler empties the slot on true,
    /// so returning false would keep the item.
    /// </summary>
    public virtual bool UseItem(InventoryItem item)
    { 
        Debug.Log (string.Concat("Consuming the ", item.itemName));
        DisplayMessage (string.Concat("Consuming the ", item.itemName));
        return true;   
    
    }



    /// <summary>
    /// Fills the first empty equipment slot whose slotType equals the item's and never replaces an
    /// occupied one; drops on a slot of another type use it. The item's source is not touched.
    /// </summary>
    public virtual bool EquipItem(InventoryItem thisItem)
    {
        for(var i = 0; i < equipped.Count; i++) 
        {
            if(equipmentSlots[i].slotType == thisItem.slotType)
            {
                if(equipped[i] == null){
                    equipped[i] = thisItem;       
                    
                    SummarizeEquippedItemBonuses ();
                    return true;
                }
            }
        }
        Debug.Log ("Cannot Equip this Item");
        DisplayMessage ("Cannot Equip this Item");
        return false;
    
    }
 

    
    /// <summary>
    /// Equips an item taken from inventory[thisItemIndex]. The first free matching slot is
    /// preferred and the inventory slot emptied; failing that, the first matching slot is swapped
    /// and its old piece moves into that inventory slot. It fails only when no equipment slot has
    /// the item's type.
    /// </summary>
    public virtual bool EquipItem(InventoryItem thisItem, int thisItemIndex)
    { 
       for(var i = 0; i < equipped.Count; i++) 
        {
            if(equipmentSlots[i].slotType == thisItem.slotType)
            {
                if(equipped[i] == null)
                {
                    equipped[i] = thisItem;
                    inventory[thisItemIndex] = null;
                    
                    SummarizeEquippedItemBonuses ();
                    return true;
                }
            }
        }
       
       for(var i = 0; i < equipped.Count; i++) 
        {
            if(equipmentSlots[i].slotType == thisItem.slotType)
            {
                inventory[thisItemIndex] = equipped[i];
                equipped[i] = thisItem;
                        
                SummarizeEquippedItemBonuses ();
                return true;
            }
        }

        Debug.Log ("Cannot Equip this Item");
        DisplayMessage ("Cannot Equip this Item");                   
        return false;
    
    } 


    
    /// <summary>
    /// Builds a BagSlot from the item in the first empty bag entry and inserts containerSize empty
    /// inventory slots at that bag's offset; if it is now the only bag, it becomes current.
    /// </summary>
    public virtual bool EquipBag(InventoryItem thisBag)
    {
        for(var i = 0; i < bags.Count; i++) 
        { 
            if(bags[i] == null)
            {
                bags[i] = new BagSlot ();
                bags[i].bagName = thisBag.itemName;
                bags[i].bagIcon = thisBag.itemIcon as Texture2D;    
                bags[i].bagSize = thisBag.containerSize;
                bags[i].originalItem = thisBag;
                               
                IncreaseInventorySize (thisBag, i);    
                // Counts non-null bags after the insert: 1 means this is the sole bag.
                if(Enumerable.Count(bags, x => x != null)<= 1) currentBag = bags[i];
                return true;
            }    
        } 
        Debug.Log ("Cannot Equip this Bag");
        DisplayMessage ("Cannot Equip this Bag");
        return false;    
    }



    /// <summary>
    /// Same as the first overload but at a fixed entry, failing when that entry is taken; it puts a
    /// bag back where it came from or onto a chosen empty cell.
    /// </summary>
    public virtual bool EquipBag(InventoryItem thisBag, int thisIndex)
    {
  
        if(bags[thisIndex] == null)
        { 
            bags[thisIndex] = new BagSlot ();
            bags[thisIndex].bagName = thisBag.itemName;
            bags[thisIndex].bagIcon = thisBag.itemIcon as Texture2D;
            bags[thisIndex].bagSize = thisBag.containerSize;
            bags[thisIndex].originalItem = thisBag;
                       
            IncreaseInventorySize (thisBag, thisIndex);

            if(Enumerable.Count(bags, x => x != null)<= 1) currentBag = bags[thisIndex];
            return true;
        }
        
        Debug.Log ("Cannot Equip this Bag");
        DisplayMessage ("Cannot Equip this Bag");        
        return false;
    }   


    /// <summary>
    /// Equips a bag at a fixed entry and writes its carried contents back; swapList comes from
    /// PickUpBag or SwapBagsNow, with one entry per slot of that bag.
    /// </summary>
    public virtual bool EquipBag(InventoryItem thisBag, int thisIndex, List<InventoryItem> swapList)
    {
        if(bags[thisIndex] == null) 
        {         
            // Offset of the new bag's first slot; it depends only on the bags before thisIndex, so
            // reading it before the entry is filled gives the same value.
            var columnOffset = this.GetBagsStartIndex (thisIndex);
            bags[thisIndex] = new BagSlot ();
            bags[thisIndex].bagName = thisBag.itemName;
            bags[thisIndex].bagIcon = thisBag.itemIcon as Texture2D;    
            bags[thisIndex].bagSize = thisBag.containerSize;
            bags[thisIndex].originalItem = thisBag;
                                  
            IncreaseInventorySize (thisBag, thisIndex);           
            // Copies swapList index for index into the freshly inserted slots; e.g. a 4-slot list
            // [a, null, b, null] puts a and b back in the bag's first and third slots.
            for(var i = 0; i < swapList.Count; i++) 
            { 
                inventory[i + columnOffset] = swapList[i];
            }
            
            // The contents now live in inventory, so the carried list is dropped.
            dragItem.swapList = null;           
            if(Enumerable.Count(bags, x => x != null)<= 1) currentBag = bags[thisIndex];
            return true;
        }                        
        Debug.Log ("Cannot Equip this Bag");
        DisplayMessage ("Cannot Equip this Bag");
        return false;
    }
 
 
 
    /// <summary>
    /// Turns an equipped bag back into an item: its slots are removed, focus moves off it, its
    /// entry is emptied, and the bag item goes into the inventory through AddItem. Callers check
    /// first that the bag is empty, since its slots are deleted with their contents. The last
    /// equipped bag cannot be removed.
    /// </summary>
    public virtual bool UnEquipBag(BagSlot thisBag, int currentBagLocation)
    { 
 
        if(Enumerable.Count (bags, x => x != null)> 1) {     
            ReduceInventorySize (thisBag, currentBagLocation);        
            // Focus has to move before AddItem, which reads currentBag to decide where the bag
            // item goes.
            if(currentBag == thisBag) RefocusCurrentBag (thisBag);
            bags[currentBagLocation] = null;
                  
            if(AddItem (thisBag.originalItem)) { 
                Debug.Log ("UnEquipBag, AddItem == Success. Refocusing & Return: true");
                return true;           
            } else { 
                // If the inventory has no room, the bag is equipped again at its old entry; its
                // slots come back empty.
                EquipBag (thisBag.originalItem, currentBagLocation);
                Debug.Log ("Cannot UnEquip this Bag!");
                DisplayMessage ("Cannot UnEquip this Bag!");
                return false;
            }
        } else { 
            Debug.Log ("You must keep your last bag!");
            DisplayMessage ("You must keep your last bag!");
            return false;           
        }

    }
    
    /// <summary>
    /// Lifts an equipped bag: its slots are copied in order into a new swapList, removed from
    /// inventory, and its entry emptied, with focus moved to another bag if it was current. It
    /// returns true in every case.
    /// </summary>
    public virtual bool PickUpBag(BagSlot thisBag, int thisBagIndex)
    {
        dragItem.swapList = new List<InventoryItem> ();
        var columnOffset = this.GetBagsStartIndex (thisBagIndex);
        for(var i = 0; i < thisBag.bagSize; i++) { 
            dragItem.swapList.Add (inventory[i + columnOffset]);
        }
        
        ReduceInventorySize (thisBag, thisBagIndex);
        bags[thisBagIndex] = null;
        
        RefocusCurrentBag (thisBag);
        return true;
    }
    

    /// <summary>
    /// Puts the carried bag in place of an equipped one and keeps the old bag's items in the slots;
    /// the old bag is then carried, empty. Only a carried bag with no items qualifies. A bag at
    /// least as large gets empty slots appended to the range; a smaller one first packs the items
    /// to the front and is refused when they would not fit.
    /// </summary>
    public virtual bool ReplaceBag(BagSlot oldBag, int oldBagIndex)
    {
        if(dragItem.swapList != null && Enumerable.Count (dragItem.swapList, x => x != null)> 0) { 
            Debug.Log ("This bag is not empty! Cannot Replace Bag!");
            DisplayMessage ("This bag is not empty! Cannot Replace Bag!");
            return false; 

     } else { 
     
        var newBag = dragItem.draggedItem;     
        if(newBag.containerSize >= oldBag.bagSize) {
            // The next bag's start is the end of this range, so the new slots go after the old
            // ones; e.g. a 4-slot bag at 8..11 replaced by a 6-slot bag gets two nulls at 12 and
            // spans 8..13.
            var columnOffset = GetBagsStartIndex (oldBagIndex + 1); 
            var sizeDiff = newBag.containerSize - oldBag.bagSize;
            for(var i = 0; i < sizeDiff; i++) inventory.Insert (columnOffset, null);
            ReplaceBagNow (oldBag, newBag, oldBagIndex);
            return true;

                      
        } else if(newBag.containerSize < oldBag.bagSize) {
            var occupiedSlotsInOldBag = GetContentCount (oldBag);            
            var oldBagStartIndex = GetBagsStartIndex (oldBagIndex);
            if(occupiedSlotsInOldBag <= newBag.containerSize) { 
                // Packs the items to the front: an old 6-slot range [null, a, null, null, b, null]
                // becomes [a, b, null, null, null, null]. ToList reads the whole range before the
                // loop writes into it, so the lazy Skip/Take view is not read while it changes.
                var oldBagSlots = System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(inventory, oldBagStartIndex), oldBag.bagSize);
                var containsItems = System.Linq.Enumerable.Where(oldBagSlots, x => x != null);
                var emptySlots = System.Linq.Enumerable.Where(oldBagSlots, x => x == null);
                var combined = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Concat(containsItems, emptySlots));                
                for(var i = 0; i < oldBag.bagSize; i++) {
                    inventory[i + oldBagStartIndex] = combined[i];
                }
                 
                // Drops the surplus tail, which is all empty after packing; for a 4-slot new bag
                // that removes 2 entries starting at offset + 4.
                inventory.RemoveRange (oldBagStartIndex + newBag.containerSize, oldBag.bagSize - newBag.containerSize);
                
                ReplaceBagNow (oldBag, newBag, oldBagIndex);                
                return true;

            } else {
                Debug.Log ("This bag is too small to swap!");
                DisplayMessage ("This bag is too small to swap!");
                return false;
            }
        } else return false; 
      }
    }

 

    /// <summary>
    /// Rewrites the existing BagSlot object in place, so currentBag and other references to it stay
    /// valid, and puts the old bag's item on the cursor with no contents.
    /// </summary>
    public virtual void ReplaceBagNow(BagSlot oldBag, InventoryItem newBag, int oldBagIndex)
    {
        dragItem.draggedItem = oldBag.originalItem;
        bags[oldBagIndex].bagName = newBag.itemName;
        bags[oldBagIndex].bagIcon = newBag.itemIcon as Texture2D;
        bags[oldBagIndex].bagSize = newBag.containerSize;
        bags[oldBagIndex].originalItem = newBag;
        dragItem.swapList = null;
    
    }
    
    
    
    /// <summary>
    /// Exchanges the carried bag, with its swapList contents, for an equipped bag: the old range is
    /// copied to a list, resized to the carried bag's size and filled from swapList, then
    /// SwapBagsNow puts the old bag and its copied contents on the cursor. swapList has to hold one
    /// entry per slot of the carried bag.
    /// </summary>
    public virtual bool SwapBag(BagSlot oldBag, int oldBagIndex)
    {
        var draggedBag = dragItem.draggedItem;
        var swapList = dragItem.swapList;
        var columnOffset = GetBagsStartIndex (oldBagIndex);
        var theOldList = new List<InventoryItem>();
               

        if(draggedBag.containerSize >= oldBag.bagSize) {
            var nextBagStartIndex = GetBagsStartIndex (oldBagIndex + 1); 
            var sizeDiff = draggedBag.containerSize - oldBag.bagSize;
            for(var i = 0; i < oldBag.bagSize; i++) theOldList.Add (inventory[i + columnOffset]);
            // Growing: e.g. putting a 6-slot bag in place of a 4-slot one inserts 2 nulls at the
            // next bag's offset, then writes the 6 carried entries from the range's start.
            for(var i = 0; i < sizeDiff; i++) inventory.Insert (nextBagStartIndex, null);
            for(var i = 0; i < swapList.Count; i++) inventory[i + columnOffset] = swapList[i];                                    
            SwapBagsNow (oldBag, draggedBag, oldBagIndex, theOldList);
            return true;             
                      
        } else if(draggedBag.containerSize < oldBag.bagSize) {
            for(var i = 0; i < oldBag.bagSize; i++) theOldList.Add (inventory[i + columnOffset]);
            // Shrinking: the tail past the carried bag's size is removed only after the old
            // contents were saved; e.g. 6 slots down to 4 removes 2 entries at offset + 4.
            inventory.RemoveRange (columnOffset + draggedBag.containerSize, oldBag.bagSize - draggedBag.containerSize);
            for(var i = 0; i < swapList.Count; i++) inventory[i + columnOffset] = swapList[i];                       

            SwapBagsNow (oldBag, draggedBag, oldBagIndex, theOldList);
            return true;                                         
        } else return false; 
    }
   

   
    /// <summary>
    /// Like ReplaceBagNow, except that the old bag leaves with its contents in newSwapList, so
    /// dropping it on another cell puts them back.
    /// </summary>
    public virtual void SwapBagsNow(BagSlot oldBag, InventoryItem newBag, int oldBagIndex, List<InventoryItem> newSwapList)
    {
        dragItem.draggedItem = oldBag.originalItem;
        dragItem.swapList = newSwapList;
        bags[oldBagIndex].bagName = newBag.itemName;
        bags[oldBagIndex].bagIcon = newBag.itemIcon as Texture2D;
        bags[oldBagIndex].bagSize = newBag.containerSize;
        bags[oldBagIndex].originalItem = newBag;

    }
    
    
    
    /// <summary>
    /// Moves focus only if thisBag is current, choosing the lowest-index other equipped bag; with
    /// no other bag, currentBag stays as it is and a log line is written.
    /// </summary>
    public virtual void RefocusCurrentBag(BagSlot thisBag)
    {
        if(currentBag != thisBag) return;    
        for(var i = 0; i < bags.Count; i++) { 
            if(bags[i] != null && bags[i] != thisBag) {
                currentBag = bags[i];
                return;        
            }
        }
        Debug.Log ("Cannot Refocus Bag!");
    }



    /// <summary>
    /// Rebuilds all five totals from zero over the equipped items, so it can run after any change
    /// without counting a piece twice; e.g. two pieces with armorBonus 3 and 5 give 8.
    /// </summary>
    public virtual void SummarizeEquippedItemBonuses()
    {
        maxDamage = 0;
        minDamage = 0;
        healthBonus = 0;
        strengthBonus = 0;
        armorBonus = 0;
        
        for(var i = 0; i < equipped.Count; i++) 
        {
            if(equipped[i] != null)
            {
                maxDamage += equipped[i].weaponDamageMax;
                minDamage += equipped[i].weaponDamageMin;
                healthBonus += equipped[i].healthBonus;
                strengthBonus += equipped[i].strengthBonus;
                armorBonus += equipped[i].armorBonus;
            }
        }
    }



    /// <summary>
    /// Inserting the nulls one by one at the same index pushes every later bag's slots back by
    /// containerSize; e.g. with bags [8, empty, 4] and 12 slots, equipping a 6-slot bag at entry 1
    /// inserts at 8 and moves the 4-slot bag's range from 8..11 to 14..17.
    /// </summary>
    public virtual void IncreaseInventorySize(InventoryItem thisBag, int currentBagIndex)
    {
        var adjustedIndex = GetBagsStartIndex (currentBagIndex);
        for(var i = 0; i < thisBag.containerSize; i++) inventory.Insert (adjustedIndex, null);
    }



    /// <summary>
    /// Removes bagSize entries at the bag's offset together with their contents; PickUpBag saves
    /// them first and UnEquipBag's caller checks they are empty.
    /// </summary>
    public virtual void ReduceInventorySize(BagSlot thisBag, int currentBagIndex)
    {
        var adjustedIndex = GetBagsStartIndex (currentBagIndex);
        inventory.RemoveRange (adjustedIndex, thisBag.bagSize);
    }



    /// <summary>
    /// Counts the non-null slots in a bag's range, whose offset is the same sum GetBagsStartIndex
    /// gives, found through the bag's position in bags; e.g. with bags [8, 4] and three items in
    /// the second bag it returns 3.
    /// </summary>
    public virtual int GetContentCount(BagSlot thisBag)
    {
        var bagIndex = bags.IndexOf (thisBag);
        var totalCount = 0;
        var sum = 0;
        for(var i = 0; i < bagIndex; i++) 
        {
            if(bags[i] != null) totalCount += bags[i].bagSize;
        }

        for(var i = 0; i < thisBag.bagSize; i++) 
        {
            if(inventory[i + totalCount] != null) sum ++;
        }
        return sum;
    }


    
    /// <summary>
    /// Offset of a bag's first slot: the sum of bagSize over the non-null entries before it. With
    /// bags [8, empty, 4], index 2 gives 8 and index 3 gives 12, the total slot count.
    /// </summary>
    public virtual int GetBagsStartIndex(int currentBagIndex)
    {
        var startIndexValue = 0;                 
        for(var i = 0; i < currentBagIndex; i++){ 
            if(bags[i] != null) startIndexValue += bags[i].bagSize;
        }
        return startIndexValue;    
    }


    
    /// <summary>
    /// The tooltip's second line depends on the item type: weapons show min/max/strength, e.g.
    /// 3/7/2; bags show their slot count; all other items show health/strength/armor bonuses.
    /// </summary>
    public virtual void SetToolTip(InventoryItem thisItem)
    {
        if(thisItem.itemType == ItemType.Weapon) {
            currentToolTip = thisItem.itemName + "\n" + thisItem.weaponDamageMin + "/" + thisItem.weaponDamageMax + "/" + thisItem.weaponStrength;
        } else if(thisItem.itemType == ItemType.Container) {
            currentToolTip = thisItem.itemName + "\n" + thisItem.containerSize + " slots";
        } else { 
            currentToolTip = thisItem.itemName + "\n" + thisItem.healthBonus + "/" + thisItem.strengthBonus + "/" + thisItem.armorBonus;
        }
    }



    /// <summary>
    /// Bag cells show the bag's name, then its size, e.g. 6 slots.
    /// </summary>
    public virtual void SetToolTip(BagSlot thisBag)
    {           
        currentToolTip = thisBag.bagName + "\n" + thisBag.bagSize + " slots";
    }
 
    
      
    
    /// <summary>
    /// Called on a left press while carrying. Presses inside any open window are ignored here so
    /// the windows handle their own drops; outside them, a bag that still carries items or is the
    /// only bag is refused, and anything else opens the delete prompt.
    /// </summary>
    public virtual void DestroyDraggedItem(Event currentEvent)
    {
        if(openInventoryWindow && inventoryWindow.windowRect.Contains (currentEvent.mousePosition)) return;
        if(openBagsWindow && bagWindow.windowRect.Contains (currentEvent.mousePosition)) return;
        if(openCharacterWindow && characterWindow.windowRect.Contains (currentEvent.mousePosition)) return;
        if(openLootWindow && lootWindow.windowRect.Contains (currentEvent.mousePosition)) return;
        if(dragItem.draggedItem.itemType == ItemType.Container) {
            // The carried bag's own entry is already empty, so zero means it was the only bag.
            if(Enumerable.Count (bags, x => x != null)<= 0) {
                Debug.Log ("You must keep your last bag!");
                DisplayMessage ("You must keep your last bag!");
                return;
            } else if(dragItem.swapList != null && Enumerable.Count (dragItem.swapList, x => x != null)> 0) {
                Debug.Log ("You cannot remove this bag! It is not empty!");
                DisplayMessage ("You cannot remove this bag! It is not empty!");
                return;
            }
        }            
        
        emptyTrash = false;
        openApprovalWindow = true;
    
    }
    


    /// <summary>
    /// Removes the carried item for good. The reference is saved before EndDragging clears
    /// dragItem, and because lifting already took the item out of its source, ending the carry is
    /// the removal. An item with a world object is then spawned near the player.
    /// </summary>
    public virtual void EmptyTrash()
    {
        InventoryItem emptyItem = dragItem.draggedItem;
        EndDragging ();
        emptyTrash = false;
        
        if(emptyItem.itemObject)
        {
            // The spawn point is offset from the player by x in -1..1, y +1 and z between -2 and
            // -1 in world axes, with a random tilt of up to 15 degrees per axis; Instantiate
            // copies itemObject, and the cast requires that object to be a Rigidbody.
            Rigidbody thingDropped = (Rigidbody) Instantiate (emptyItem.itemObject, this.playerTransform.position + new Vector3(UnityEngine.Random.Range (-1f, 1f), 1, UnityEngine.Random.Range (-1f, -2f)), Quaternion.Euler(UnityEngine.Random.Range (-15f, 15f), UnityEngine.Random.Range (-15f, 15f), UnityEngine.Random.Range (-15f, 15f)));
            thingDropped.name = emptyItem.itemName;
            // Pushes the object along the player's forward direction at 2 units per second.
            thingDropped.velocity = this.playerTransform.TransformDirection(Vector3.forward) * 2;
        }
        
        Debug.Log ("Removing " + emptyItem.itemName + " from the Inventory");
        DisplayMessage ("Removing " + emptyItem.itemName + " from the Inventory");

    }
    
    
    
    /// <summary>
    /// Dismisses the prompt without deleting anything; the item stays on the cursor.
    /// </summary>
    public virtual void ResetTrash()
    {
        emptyTrash = false;
        openApprovalWindow = false;
    }
    


    /// <summary>
    /// Returns the carried item to where the drag began: its inventory or equipment slot if that
    /// slot is still empty, otherwise any free inventory slot; a bag is equipped again at its old
    /// entry with its contents. doneDragging is set only on success, so OnGUI then ends the carry;
    /// otherwise the item stays on the cursor.
    /// </summary>
    public virtual void CancelDrag()
    {
        var placedItem = false;
        switch(dragItem.originalWindow)
        {          
        
            case WindowType.Inventory:

                if(inventory[dragItem.originalIndex] == null) {
                    inventory[dragItem.originalIndex] = dragItem.draggedItem;
                    placedItem = true;
                
                } else placedItem = AddItem (dragItem.draggedItem);

            break;
            
            case WindowType.Bag:
            
                // Uses the contents overload only when the list holds at least one item; an
                // all-null list ends up as empty slots either way.
                if(dragItem.swapList != null && Enumerable.Count (dragItem.swapList, x => x != null)> 0) placedItem = EquipBag (dragItem.draggedItem, dragItem.originalIndex, dragItem.swapList); else placedItem = EquipBag (dragItem.draggedItem, dragItem.originalIndex);

            break;
            
            case WindowType.Character:
                
                if(equipped[dragItem.originalIndex] == null){
                    equipped[dragItem.originalIndex] = dragItem.draggedItem;
                    placedItem = true;
                } else placedItem = AddItem (dragItem.draggedItem);
                
                SummarizeEquippedItemBonuses ();
            break;
            
        }
        
        if(placedItem) doneDragging = true;
    }



    /// <summary>
    /// Clears all drag and press state; originalIndex -1 and WindowType.None keep a later release
    /// from passing any slot's click test.
    /// </summary>
    public virtual void EndDragging()
    {
        isDragging = false;
        doneDragging = true;
        dragTargeted = false;
        dragItem.draggedItem = null;
        dragItem.originalWindow = WindowType.None;
        dragItem.originalIndex = -1;
        dragItem.swapList = null;
    }



    /// <summary>
    /// Replaces any earlier message and reopens the message window.
    /// </summary>
    public virtual void DisplayMessage(string message)
    {
        messageString = message;
        openMessageWindow = true;
    }



    /// <summary>
    /// Keeps the bag window in step with the inventory when openBagsWithInventory is set.
    /// </summary>
    public virtual void CloseInventoryWindow()
    {
        openInventoryWindow = false;
        if(openBagsWithInventory) openBagsWindow = openInventoryWindow;   
    }
    
    
    
    public virtual void CloseBagWindow()
    {
        openBagsWindow = false;
    }



    public virtual void CloseCharacterWindow()
    {
        openCharacterWindow = false;
    }



    /// <summary>
    /// Only hides the prompt; unlike ResetTrash, it leaves emptyTrash as it is.
    /// </summary>
    public virtual void CloseApprovalWindow()
    {
        openApprovalWindow = false;
    }



    public virtual void CloseLootWindow()
    { 
        openLootWindow = false;
    }



    /// <summary>
    /// Rect is a struct, so the argument is a copy and the caller's value changes only through the
    /// return; e.g. (40, 30, 100, 30) plus (0, 25, 0, 0) gives (40, 55, 100, 30).
    /// </summary>
    public virtual Rect AddRects(Rect currentRect, Rect offset)
    {
        currentRect.x += offset.x;
        currentRect.y += offset.y;
        currentRect.width += offset.width;
        currentRect.height += offset.height;
        return currentRect;
    }



    /// <summary>
    /// Component-wise inverse of AddRects, returning a changed copy.
    /// </summary>
    public virtual Rect SubtractRects(Rect currentRect, Rect offset)
    {
        currentRect.x -= offset.x;
        currentRect.y -= offset.y;
        currentRect.width -= offset.width;
        currentRect.height -= offset.height;
        return currentRect;
    }

    public virtual void Main(){}
    
    /// <summary>
    /// Ranges are found only by summing bag sizes, so any change to a bag's size has to insert or
    /// remove the same number of entries here.
    /// </summary>
    private List<InventoryItem> inventory;    // main inventory slots array
    /// <summary>
    /// Fixed-length list of bagsSlotCount entries; null entries are empty cells in the bag window.
    /// </summary>
    private List<BagSlot> bags;               // bag slot array
    /// <summary>
    /// Shares indices with equipmentSlots; null marks an empty equipment slot.
    /// </summary>
    private List<InventoryItem> equipped;     // equipped slot array
    /// <summary>
    /// The list received in LootRequest and handed back to the lootable object through
    /// UpdateLootList.
    /// </summary>
    private List<InventoryItem> contentList;  // loot window slots array
    [HideInInspector]
    public List<string> uniqueItems;         // for implementing unique items
    [NonSerialized]
    private static InventoryManager inventoryManager; // this InventoryManager instance
    public string playerName = "Character";    // for equipment window title
    public float maxLootableDistance;    // for checking loot window against distance to item
    /// <summary>
    /// Compared with the accumulated pointer path in GUI pixels summed in OnGUI.
    /// </summary>
    public float dragThreshold = 10f;  // for cancelling contextual drag operation if too short of a distance   
    
    public int inventoryWidth;   // width of each row in the main inventory
    public int bagsSlotsWidth;   // width of each row in the bags window
    
    /// <summary>
    /// Length of the bags list built in Start.
    /// </summary>
    public int bagsSlotCount;    // maximum number of bags that can be in the bag window at one time     
    
    /// <summary>
    /// Key into itemList.item for the bag equipped in Start.
    /// </summary>
    public string startingBag;   // main bag equipped upon start
    public bool openBagsWithInventory = true;   // should the bags window be opened automatically with the inventory window
    
    /// <summary>
    /// Also sizes the equipment slot rects and the carried icon.
    /// </summary>
    public int iconWidthHeight;  // inventory slot textures size   
    public int spacing;          // space between slots    
    
    /// <summary>
    /// Shared by the inventory grid and the bag window grid.
    /// </summary>
    public Vector2 offSet;       // left, upper most position of the first slot in each window
    
    public Texture2D emptySlot;    // image for empty normal slots
    public Texture2D emptyBagSlot; // image for empty bag slots
    public Texture2D selectedBagSlot; // image for the selected but slots
    
    /// <summary>
    /// Its length sets how many entries equipped gets in Awake.
    /// </summary>
    public EquipmentSlot[] equipmentSlots = new EquipmentSlot[1]; // for armor type specific slots
    public GUISkin guiSkin;      // general GUISkin
    
    private bool openInventoryWindow;    // is the main inventory window open
    private bool openBagsWindow;         // are the bag slots open
    private bool openCharacterWindow;    // is the equipment window open
    private bool openLootWindow;         // is the loot window open
    private bool openApprovalWindow;     // is the remove from inventory approval window open
    private bool openMessageWindow;      // is the message window open
    
    public WindowDetails inventoryWindow;  // settings for the main inventory window
    public WindowDetails bagWindow;        // settings for the bag window
    public WindowDetails characterWindow;  // settings for the equipment window
    public WindowDetails lootWindow;       // settings for the loot window
    public WindowDetails approvalWindow;   // settings for the approval window
    public WindowDetails tooltipWindow;    // settings for the tooltip window
    public WindowDetails messageWindow;    // settings for the message window

    
    private Vector2 lootWindowScrollPosition = Vector2.zero; // for scrolling inside the loot window
    private LootableBase currentLootableItem;      // the object being looted
    private LootableBase newLootableItem;          // the object requesting a looting initialization
    /// <summary>
    /// Picks which range of inventory the grid shows and where AddItem looks first; compared by
    /// reference.
    /// </summary>
    private BagSlot currentBag;      // the bag bieng used right now

    
    /// <summary>
    /// These five totals are rebuilt by SummarizeEquippedItemBonuses and shown in the character
    /// window.
    /// </summary>
    private float maxDamage;     // for displaying the weapon damage from the equipped weapon
    private float minDamage;     // as above
    private float healthBonus;   // totals the healthbonus of equipped items
    private float strengthBonus; // totals the strengthbonus of equipped items
    private float armorBonus;    // totals the armorbonus of equipped items
    private bool toolTip;            // if appropriate, display the tooltip window
    private string currentToolTip;   // for checking if mouse is over a tooltipped item        
    private string messageString;    // for sending information to the message window
    /// <summary>
    /// Reset on each plain release and when a lift begins.
    /// </summary>
    private float dragDelta;         // for register if a mouse drag operaiton is taking place
    /// <summary>
    /// Set by a press on a filled slot and cleared only by EndDragging.
    /// </summary>
    private bool dragTargeted;       // for tagging an item to be dragged
    /// <summary>
    /// isDragging with doneDragging false means an item is on the cursor; with doneDragging true, a
    /// drop happened and OnGUI calls EndDragging.
    /// </summary>
    private bool isDragging;         // is there an item being dragged
    private bool doneDragging;       // is the dragging operation finished
    private DragItem dragItem;       // the item being dragged
    /// <summary>
    /// Set by the Yes button and consumed at the end of OnGUI.
    /// </summary>
    private bool emptyTrash = false; // for refiring ondrop on the playGUI

    
    /// <summary>
    /// Found in Start through the Player tag.
    /// </summary>
    private Transform playerTransform;      // for dropping item from the inventory
    private ItemList itemList;       // for getting items from the itemlist for bagSlot specific bags   
    
    /// <summary>
    /// Returns the stored instance, searching the scene with FindObjectOfType when none is stored;
    /// if the search finds nothing, it logs an error and returns the empty reference.
    /// </summary>
    public static InventoryManager Instance() // for retrieving this InventoryManager instance
    { 
        if(!inventoryManager) { 
            
            inventoryManager = (InventoryManager) FindObjectOfType(typeof(InventoryManager));
            if(!inventoryManager) Debug.LogError("There needs to be one active InventoryManager script on a GameObject in your scene.");
        }
        return inventoryManager;
    }
}
