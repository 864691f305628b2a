/*
 * Drives an NPC's conversation and quest screens by showing or hiding panel objects, pausing and
 * resuming the player's movement, and switching trigger scripts on other objects. The isQuest flag
 * picks which panel Active shows, and the player object found in Start is shared by every method
 * that touches movement. Apart from Fallos calling Active, no method here calls another, so the
 * order of screens is set by outside callers.
 */
using UnityEngine;

[System.Serializable]
public class NPC2 : MonoBehaviour {
	public GameObject Zagryz;
	public GameObject TaskPanel;
	public GameObject PCamera;
	public GameObject PCamera2;
	public GameObject TaskPanel2;
	public GameObject Teleport;
	public GameObject TaskInQuest;
	public GameObject TaskInQuest2;
	public bool isQuest;
	public GameObject[] collectors;
	public GameObject TaskPanel3;
	public GameObject TaskDone;
	public GameObject Taskme;
	public GameObject TaskDone2;
	public GameObject Button;
	public GameObject Button1;
	public GameObject Stark;
	public GameObject ButtonAttack;

		
	void Start () {
		// Replaces any value set in the Inspector, so the methods that use PCamera2 need Start to
		// have run first.
		PCamera2 = GameObject.FindGameObjectWithTag("Player");
	}
	void Fallos()
	{
		Active();	
	}
	
	void DeActive()
	{
		TaskPanel.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel2.SetActiveRecursively(false);
		TaskInQuest.SetActiveRecursively(false);
		// Both movement components are turned back on here, while Active, Active2 and Active3 turn
		// off only CharacterMotor.
		PCamera2.GetComponent<FPSWalkerEnhanced>().enabled=true;
		PCamera2.GetComponent<CharacterMotor>().enabled=true;
		TaskInQuest2.SetActiveRecursively(false);
		TaskDone.SetActiveRecursively(false);
		TaskDone2.SetActiveRecursively(false);
	}
	void Active()
	{
		// Once Quest sets isQuest, Active shows TaskInQuest instead of TaskPanel, and nothing here
		// sets it back to false.
		if (!isQuest){
		TaskPanel.SetActiveRecursively(true);
		TaskPanel2.SetActiveRecursively(false);
		}
		if (isQuest){
		
		TaskInQuest.SetActiveRecursively(true);
		TaskPanel.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel2.SetActiveRecursively(false);
		}
		PCamera2.GetComponent<CharacterMotor>().enabled=false;
		
	}
	void Active2()
	{
		
		TaskPanel2.SetActiveRecursively(true);
		TaskPanel.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(false);
		PCamera2.GetComponent<CharacterMotor>().enabled=false;
	}
	void Active3()
	{
		
		TaskPanel3.SetActiveRecursively(true);
		TaskPanel.SetActiveRecursively(false);
		TaskPanel2.SetActiveRecursively(false);
		PCamera2.GetComponent<CharacterMotor>().enabled=false;
	}
	
	void On()
	{
		Teleport.GetComponent<TriggerDeath>().enabled=true;
	}
	void Quest()
	{
		isQuest = true;
	}
	void On2()
	{
		// Moves the in-quest panel to its second stage.
		TaskInQuest.SetActiveRecursively(false);
		TaskInQuest2.SetActiveRecursively(true);
			}
	void Ghetto()
	{
	// GetComponentInChildren also searches Taskme itself, and it takes the first match found.
	Taskme.GetComponentInChildren<TriggerDeath>().enabled=false;
	Taskme.GetComponentInChildren<TriggerDeath2>().enabled=true;
		
	}
	void Done()
	{
		TaskDone.SetActiveRecursively(true);
		// Off shows ButtonAttack again, so the two methods trade its visibility.
		ButtonAttack.SetActiveRecursively(false);
	}
	void Done2()
	{
		TaskDone2.SetActiveRecursively(true);
		TaskDone.SetActiveRecursively(false);
	}
	void Off()
	{
		Button.SetActiveRecursively(false);
		Button1.SetActiveRecursively(false);
		ButtonAttack.SetActiveRecursively(true);
	}
	void Starik()
	{
		Stark.GetComponent<TriggerDeath>().enabled=true;
	}	
	void Maceka()
	{
		
	PCamera2.GetComponent<Macek>().enabled=true;
	}


	void Main () {
	}
}
