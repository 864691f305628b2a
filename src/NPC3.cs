/*
 * Drives an NPC's dialogue panels. Each Active method shows one task panel, hides others and turns
 * off the player's CharacterMotor, and DeActive hides them all and restores movement. On and Off
 * set isQuest and enable or disable Collect on every collector; isQuest decides whether Active
 * shows TaskPanel or TaskInQuest. The player is found by the Player tag in Start, so the panel
 * methods need Start to have run and need that object to carry CharacterMotor and
 * FPSWalkerEnhanced.
 */
using UnityEngine;

public class NPC3 : MonoBehaviour {
	public GameObject Teleporter;
	public GameObject TaskPanel;
	public GameObject PCamera;	
	public GameObject PCamera2;	
	public GameObject TaskPanel2;	
	public GameObject TaskInQuest;
	public bool isQuest;
	public GameObject[] collectors;
	public GameObject TaskPanel3;	
	public GameObject TaskPanel4;	
	public GameObject Door;
	public GameObject female;	
	public GameObject TaskInQuest2;
	public GameObject TaskQuest;
	
	public virtual void Start () {
	// This overwrites any PCamera2 assigned in the Inspector.
	PCamera2 = GameObject.FindGameObjectWithTag("Player");
	}
	
	public virtual void Dildo()
	{
		Active();
	}
	
	/// <summary>
	/// Hides every panel and turns FPSWalkerEnhanced back on, and the CharacterMotor that the
	/// Active methods turn off.
	/// </summary>
	public virtual void DeActive()
	{
		TaskQuest.SetActiveRecursively(false);
		TaskInQuest.SetActiveRecursively(false);
		TaskInQuest2.SetActiveRecursively(false);
		TaskPanel.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel2.SetActiveRecursively(false);	
		TaskPanel4.SetActiveRecursively(false);	
		PCamera2.GetComponent<FPSWalkerEnhanced>().enabled = true;
		PCamera2.GetComponent<CharacterMotor>().enabled = true;
	}
	public virtual void Active () 
	{
		// Without a quest, TaskPanel replaces TaskPanel2; with one, TaskInQuest is shown and the
		// other panels are left as they are.
		if(!isQuest){
		TaskPanel.SetActiveRecursively(true);		
		TaskPanel2.SetActiveRecursively(false);			
		}
		if(isQuest)	TaskInQuest.SetActiveRecursively(true);	
		PCamera2.GetComponent<CharacterMotor>().enabled = false;
	}	
	
	public virtual void Active2()
	{
		TaskPanel2.SetActiveRecursively(true);		
		TaskPanel.SetActiveRecursively(false);	
		TaskPanel3.SetActiveRecursively(false);	
		TaskPanel4.SetActiveRecursively(false);	
		TaskQuest.SetActiveRecursively(false);	
		PCamera2.GetComponent<CharacterMotor>().enabled = false;
	}
	
	/// <summary>
	/// Unlike Active2 and Active4, this leaves TaskQuest as it is.
	/// </summary>
	public virtual void Active3()
	{
		TaskPanel3.SetActiveRecursively(true);		
		TaskPanel2.SetActiveRecursively(false);	
		TaskPanel.SetActiveRecursively(false);
		TaskPanel4.SetActiveRecursively(false);	
		PCamera2.GetComponent<CharacterMotor>().enabled = false;
	}
	
	public virtual void Active4()
	{
		TaskPanel3.SetActiveRecursively(false);		
		TaskPanel4.SetActiveRecursively(true);	
		TaskPanel.SetActiveRecursively(false);	
		TaskPanel2.SetActiveRecursively(false);	
		TaskQuest.SetActiveRecursively(false);	
		PCamera2.GetComponent<CharacterMotor>().enabled = false;
	}
	
	public virtual void On()
	{
		isQuest = true;
		foreach (GameObject collector in collectors) {			
			collector.GetComponent<Collect>().enabled = true;
		}	
	}
	
	public virtual void Off()
	{
		isQuest = false;
		foreach (GameObject collector in collectors) {			
			collector.GetComponent<Collect>().enabled = false;
		}
	}
	
	public virtual void OpenDoor()
	{
		// Plays the clip named 111 through Door's legacy Animation component.
		Door.animation.Play("111");
	}
	
	/// <summary>
	/// Turns off all three TriggerDeath components on female.
	/// </summary>
	public virtual void Close()
	{
		female.GetComponent<TriggerDeath>().enabled = false;
		female.GetComponent<TriggerDeath2>().enabled = false;
		female.GetComponent<TriggerDeath3>().enabled = false;
	}
	
	/// <summary>
	/// Advances the in-quest panel from TaskInQuest to TaskInQuest2.
	/// </summary>
	public virtual void Doc()
	{
		TaskInQuest.SetActiveRecursively(false);
		TaskInQuest2.SetActiveRecursively(true);
	}
	
	public virtual void Dick()
	{
		TaskQuest.SetActiveRecursively(true);
	}
		
	public virtual 	void Teleport()
	{
		Teleporter.GetComponent<TriggerDeath>().enabled = true;
	}
}
