/*
 * Base component for objects the player clicks to loot. Awake caches the transform and name. Start
 * fetches the InventoryManager and ItemList singletons and reads the loot range from the manager.
 * A mouse click runs LootCheck, which calls the overridable Loot only when the object is lootable
 * and the player is within range. LootableItem and LootableObject build the loot list and hand it
 * to the manager; while the panel is open, TestDistance polls the range, and an emptied object can
 * be destroyed with or without a fade.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(Rigidbody))]
public class LootableBase : MonoBehaviour {
	/// <summary>
	/// Inspector switch; Start copies it into lootable through IsLootable, and LootCheck refuses
	/// looting while lootable is false.
	/// </summary>
	public bool isLootable = false;
	
	public bool animateWhenLooting = false;
	public Animation thisAnimation;

	public bool destroyWhenEmpty;
	public float delayBeforeDestroying = 0;
	public bool fadeBeforeDestroying = false;
	public float fadeDuration;

	protected string title;
	protected LootableBase thisLootableObject;
	protected Transform playerTransform;
	protected Transform thisTransform;
	protected float maxLootableDistance;
	protected LootTable lootTable;
	protected bool lootable = false;
	protected bool hasLoot = false;
	protected bool lootPanelOpen = false;
	protected ItemList itemList;
	protected InventoryManager inventoryManager;

	public virtual void Awake () {
		lootable = false;
		hasLoot = false;
		lootPanelOpen = false;
		thisLootableObject = this;
		thisTransform = transform;
		title = gameObject.name;
	}

	public virtual void Start () {
		inventoryManager = InventoryManager.Instance();
		if (!inventoryManager) Debug.Log ("LootableObject.Start(): No link to InventoryManager!");
		itemList = ItemList.Instance(); 
		if (!itemList) Debug.Log ("LootableObject.Start(): No Connection to ItemList");
		if (isLootable) IsLootable(true);
		// Cached once, so later changes to the manager's maxLootableDistance are not seen by this
		// object.
		maxLootableDistance = inventoryManager.maxLootableDistance;
	}

	public virtual void IsLootable (bool toggle) {
		lootable = toggle;
	}

	public virtual void OnMouseDown () {
		LootCheck();
	}
	
	public virtual void LootCheck () {
		if (lootable) {
			// The Player-tagged object is looked up on first loot and reused afterwards;
			// TestDistance relies on this cached transform.
			if (!playerTransform) playerTransform = GameObject.FindWithTag("Player").transform;
			float playerDistance = Vector3.Distance(playerTransform.position, thisTransform.position);
			// Strict comparison: with maxLootableDistance 3, a player exactly 3 units away is
			// refused.
			if (playerDistance < maxLootableDistance) {
				Loot();
			} else {
				Debug.Log ("Player too far away to loot this object!");
			}
		} else {
			Debug.Log ("This Lootable Object is not set as Lootable!");
		}
	}

	/// <summary>
	/// Returns true and records the name the first time a unique item is granted, and false
	/// afterwards, so each unique item is handed out once across every lootable sharing the
	/// manager's uniqueItems.
	/// </summary>
	public virtual bool CheckUnique (string newItem) {
		if (inventoryManager.uniqueItems.Contains(newItem)) {
			return false;
		} else {
			inventoryManager.uniqueItems.Add(newItem);
			return true;
		}
	}

	public virtual void Loot () {
	}

	public virtual void UpdateLootList (List<InventoryItem> newLootList) {
	}

	protected virtual IEnumerator DestroyFade () {
		lootPanelOpen = false;
		inventoryManager.CloseLootWindow();
		yield return new WaitForSeconds(delayBeforeDestroying);
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in renderers) {
			Material[] materials = r.materials;
			for (int i = 0; i < materials.Length; i++) {
				// Switching to the Transparent/Diffuse shader lets the alpha change made in
				// FadeMaterial become visible.
				if (materials[i].shader.name != "Transparent/Diffuse") 
					materials[i].shader = Shader.Find("Transparent/Diffuse");  
				StartCoroutine(FadeMaterial(materials[i], fadeDuration));
			}
		}
		// Scheduled after the delay has passed, 0.1 s beyond the fade length; with fadeDuration 2
		// the object goes 2.1 s after the delay.
		Destroy(gameObject, fadeDuration + 0.1f);
	}

	/// <summary>
	/// Lerps the material's alpha from its start value toward 0, advancing by frame time; with
	/// fadeDuration 2, at t = 1 alpha is half its start value.
	/// </summary>
	public virtual IEnumerator FadeMaterial(Material mat, float fadeDuration) { 
		Color startColor = mat.color;
		Color endColor = startColor;
		endColor.a = 0;
		float t = 0;
		while (t < fadeDuration) {
			mat.color = Color.Lerp(startColor, endColor, t / fadeDuration);
			yield return null;
			t += Time.deltaTime;
		}
	}

	public virtual void DestroyNow () {
		Debug.Log ("Destroying " + title + " in " + delayBeforeDestroying + " seconds!"); 
		Debug.Log ("No FadeOut"); 
		lootPanelOpen = false;
		inventoryManager.CloseLootWindow();
		Destroy(gameObject, delayBeforeDestroying); 
	}

	public virtual void LootWindowToggle (bool toggle) {
		lootPanelOpen = toggle;
		PlayAnimation(toggle);
	}

	/// <summary>
	/// Clamping normalizedTime keeps a forward clip from starting before its start and a reversed
	/// clip from starting past its end, so the animation turns around from where it stands.
	/// </summary>
	public virtual void PlayAnimation (bool toggle) {
		if (thisAnimation) {
			if (toggle) {
				foreach (AnimationState anim in thisAnimation) {
					if (anim.normalizedTime < 0) {
						anim.normalizedTime = 0;
					}
					anim.speed = 1.0f;
				}
			} else {
				foreach (AnimationState anim in thisAnimation) {
					if (anim.normalizedTime > 1.0f) {
						anim.normalizedTime = 1.0f;
					}
					anim.speed = -1.0f;
				}
			}
			
			thisAnimation.Play();
		}
	}

	public virtual IEnumerator TestDistance () {
		// Polls once per second while the panel is open; leaving range notifies the manager and
		// clears lootPanelOpen, which ends the loop.
		while (lootPanelOpen) {
			float distanceToPlayer = Vector3.Distance(playerTransform.position, thisTransform.position);
			if (distanceToPlayer > maxLootableDistance) {
				Debug.Log ("Player has left the building!");
				inventoryManager.LootableObjectOutofRange();
				lootPanelOpen = false;
			}
			yield return new WaitForSeconds(1);
		}
	}

	public virtual void Main () {}
}
