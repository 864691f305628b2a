/*
 * Drives a doctor NPC's quest dialogue: a mostly linear chain of panels, status lines shown once
 * the quest is taken, and switches that open the way forward. The TriggerDeath components on Obr1
 * to Obr4 start disabled in Start and are turned on again only by Active7 and ActiveMain, so their
 * teleporter objects stay untouched until the dialogue reaches that point. Other steps clear the
 * door colliders, freeze the lab door triggers, load scenes, or end the story by swapping the
 * gameplay camera for the ending object.
 */
using UnityEngine;

public class NPCDokta : MonoBehaviour { 

	public GameObject Cam;
	public GameObject Player;
	public GameObject Ending;
	public GameObject MainMenu;
	
	//квест обнаружения таинственного лекарства
	
	public bool isQuest = false; //квест не взят
	public GameObject  TaskPanel; //начальный квест
	public GameObject TaskPanel2; //второй квест
	public GameObject TaskPanel3; //третий квест
	public GameObject TaskPanel4; //четвертый
	public GameObject TaskPanel5; //пятый квест
	public GameObject TaskPanel6; //шестой
	public GameObject TaskPanel7; //седьмой
	public GameObject TaskPanel8; // если ответили да
	
	public GameObject TaskInQuest; //показывает что взят квест
	public GameObject TaskInQuest1; //выполнение квеста
	public GameObject TaskInQuest2; //когда бутылочка в кармане
	
	public GameObject LabelMain; //обьекты включаются во время диалога
	public GameObject LabelOther;
	public GameObject Colider;
	public GameObject Colider1;
	public GameObject Trigg;
	public GameObject Button; // кнопка открытия двери

	public GameObject Button1;
	public GameObject Button2;

	public GameObject Obr1;
	public GameObject Obr2;
	public GameObject Obr3;
	public GameObject Obr4;

	/// <summary>
	/// Disabling a TriggerDeath stops its Update, so each Obr teleporter object keeps its current
	/// active state until the component is enabled again.
	/// </summary>
	void Start() {
		(Obr1.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = false;
		(Obr2.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = false;
		(Obr3.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = false;
		(Obr4.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = false;
	}

	/// <summary>
	/// Only forwards to Active, so it shares the isQuest check.
	/// </summary>
	void Na4alo(){
		Active();
	}

	/// <summary>
	/// Hides every dialogue and status panel but leaves LabelMain, LabelOther, the colliders and
	/// the buttons as they are.
	/// </summary>
	void DeActive() { //выключает все диалоги
		TaskPanel.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel2.SetActiveRecursively(false);
		TaskPanel4.SetActiveRecursively(false);
		TaskPanel5.SetActiveRecursively(false);
		TaskPanel6.SetActiveRecursively(false);
		TaskInQuest.SetActiveRecursively(false);
		TaskPanel7.SetActiveRecursively(false);
		TaskPanel8.SetActiveRecursively(false);
		TaskInQuest1.SetActiveRecursively(false);
		TaskInQuest2.SetActiveRecursively(false);
	}
	/// <summary>
	/// While isQuest is true, nothing changes and no panel appears.
	/// </summary>
	void Active() { //появляется диалог если не выполнен квест
		if (isQuest != true) {
			TaskPanel.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Shows the quest-taken line and hides the bottle line, so this path never shows the two
	/// together.
	/// </summary>
	void ActiveQuest() { //если взят квест выводит эту фразу
		TaskInQuest.SetActiveRecursively(true);
		TaskInQuest2.SetActiveRecursively(false);
	}
	
	void Quest1(){ //если взят квест выводит эту фразу
		TaskInQuest.SetActiveRecursively(false);
		TaskInQuest1.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Active2 through Active7 form a straight chain: each hides the previous panel and shows the
	/// next, from 1 through 7.
	/// </summary>
	void Active2() {
		TaskPanel.SetActiveRecursively(false);
		TaskPanel2.SetActiveRecursively(true);
	}

	/// <summary>
	/// Jumps to panel 8 from any of panels 2 to 5 by hiding all four, since it does not know which
	/// step the caller is on.
	/// </summary>
	void Active8() { 
		TaskPanel2.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel4.SetActiveRecursively(false);
		TaskPanel5.SetActiveRecursively(false);
		TaskPanel8.SetActiveRecursively(true);
	}
	
	void Active3() {
		TaskPanel2.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(true);
	}
	
	void Active4() {
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel4.SetActiveRecursively(true);
	}

	void Active5() {
		TaskPanel4.SetActiveRecursively(false);
		TaskPanel5.SetActiveRecursively(true);
	}

	void Active6() {
		TaskPanel5.SetActiveRecursively(false);
		TaskPanel6.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Last step of the chain. Besides switching to panel 7, it does the same as ActiveMain: it
	/// shows LabelMain and enables the four Obr triggers.
	/// </summary>
	void Active7() {
		TaskPanel6.SetActiveRecursively(false);
		TaskPanel7.SetActiveRecursively(true);
		LabelMain.SetActiveRecursively(true); //обьект 
		(Obr1.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
		(Obr2.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
		(Obr3.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
		(Obr4.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
	}
	
	void ActiveOther() {
		LabelOther.SetActiveRecursively(true); //обьект если не верны первые 4 буквы в диалоге выбора
	}
	
	/// <summary>
	/// It switches off the whole objects, not just their Collider components, so every component on
	/// them stops together.
	/// </summary>
	void colya() {
		Colider .SetActive(false); //дает возможность зайти в дверь после выбора  фразы
		Colider1 .SetActive(false);
	}
	
	/// <summary>
	/// Disabling both trigger behaviours stops their Update, so the Teleporter each one controls
	/// keeps the state it had at that moment. If Trigg lacks either component, the as cast gives
	/// null and the assignment throws.
	/// </summary>
	void Tryga() {
		(Trigg.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = false;
		Button.SetActiveRecursively(false); // открывает дверь возле лаборатории

		(Trigg.GetComponent(typeof(TriggerDeath2)) as TriggerDeath2).enabled = false;
		Button1.SetActiveRecursively(false);
		Button2.SetActiveRecursively(false);
	}
	
	void ActiveMain() {
		LabelMain.SetActiveRecursively(true);
		(Obr1.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
		(Obr2.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
		(Obr3.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
		(Obr4.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
	}
	
	void ActiveQuest4() {
		TaskInQuest2.SetActiveRecursively(true); //если бутыль в кармане
	}

	/// <summary>
	/// Scenes 0 and 7 are loaded by build index, which replaces the current scene.
	/// </summary>
	void MenuMain() {
		Application.LoadLevel (0);
	}	

	void MenuMain1() {
		Application.LoadLevel (7);
	}	 
	
	void MenuCost() {
		MainMenu.SetActiveRecursively(true);
	}	
	
	void MenuNot() {
		MainMenu.SetActiveRecursively(false);
	}	
	
	/// <summary>
	/// Cam is switched off with SetActive and the ending object on with SetActiveRecursively.
	/// Disabling HPNew stops that behaviour's per-frame callbacks on Player while the ending shows.
	/// </summary>
	void EndStory(){

		Cam.SetActive(false);
		Ending.SetActiveRecursively(true);
		(Player.GetComponent(typeof(HPNew)) as HPNew).enabled = false;
	}	

}
