/*
 * Shows and hides the panels of a branching NPC dialogue and a pause menu by switching whole
 * GameObjects on and off. No method calls another or keeps state of its own; the active panels are
 * the only state, so each step assumes the panel it hides is the one showing. Opening the dialogue
 * or the map hides the attack button and DeActive brings it back. The last steps hand off to other
 * behaviours or load another scene.
 */
using UnityEngine;


public class NPC4 : MonoBehaviour { //морчели как покупать у нпц
	public GameObject MenuMain;
	public GameObject Mision;
	public GameObject TaskPanel;
	public GameObject TaskPanel2;
	public GameObject TaskPanel3;
	public GameObject TaskPanel4;
	public GameObject TaskPanel5;
	public GameObject TaskPanel6;
	public GameObject TaskPanel7;
	public GameObject TaskPanel8;
	public GameObject TaskKarta;
	public GameObject TaskKarta1;
	public GameObject Exit;
	public GameObject ButtonAttack;
	public GameObject Button;
	
	void Active(){
		TaskPanel.SetActiveRecursively(true);
		ButtonAttack.SetActiveRecursively(false);
	} //появления панельки нпц
	
	/// <summary>
	/// Resets to the no-dialogue state whatever branch was reached, because every task and map
	/// panel is hidden, so it works from any step.
	/// </summary>
	void DeActive(){
		TaskPanel.SetActiveRecursively(false); 
		TaskPanel2.SetActiveRecursively(false); 
		TaskPanel3.SetActiveRecursively(false); 
		TaskPanel4.SetActiveRecursively(false); 
		TaskPanel5.SetActiveRecursively(false); 
		TaskPanel6.SetActiveRecursively(false); 
		TaskPanel7.SetActiveRecursively(false); 
		TaskPanel8.SetActiveRecursively(false);
		TaskKarta.SetActiveRecursively(false);
		TaskKarta1.SetActiveRecursively(false);
		ButtonAttack.SetActiveRecursively(true);
		Button.SetActiveRecursively(false);
	} //убирает все описания и добавляет кнопку атаки
	
	/// <summary>
	/// From the first panel the dialogue branches: Active2 leads to panel 2 and Active4 to panel 4.
	/// From panel 2, Active3 leads to panel 3 and Active5 to panel 8. From panel 3, Active6 leads
	/// to panel 7 and Active7 to panel 6.
	/// </summary>
	void Active2(){
		TaskPanel.SetActiveRecursively(false);
		TaskPanel2.SetActiveRecursively(true);
	} // описание 
	
	void Active3(){
		TaskPanel2.SetActiveRecursively(false);
		TaskPanel3.SetActiveRecursively(true);
	} // описание 
	
	void Active4(){
		TaskPanel.SetActiveRecursively(false);
		TaskPanel4.SetActiveRecursively(true);
	} // описание 
	
	void Active5(){
		TaskPanel2.SetActiveRecursively(false);
		TaskPanel8.SetActiveRecursively(true);
	} // описание 
	
	void Active6(){
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel7.SetActiveRecursively(true);
	} // описание 
	
	void Active7(){
		TaskPanel3.SetActiveRecursively(false);
		TaskPanel6.SetActiveRecursively(true);
		
	} // описание 
	
	/// <summary>
	/// Closes whichever of the end panels 6, 7 or 8 is open and shows panel 5.
	/// </summary>
	void Quest(){ 
		TaskPanel6.SetActiveRecursively(false);
		TaskPanel7.SetActiveRecursively(false);
		TaskPanel8.SetActiveRecursively(false);
		TaskPanel5.SetActiveRecursively(true);
	}
	void Karta(){
		TaskKarta.SetActiveRecursively(true);
		ButtonAttack.SetActiveRecursively(false);
	} // описание 
	
	void Karta1(){
		TaskKarta.SetActiveRecursively(false);
		TaskKarta1.SetActiveRecursively(true);
	} // описание 

	/// <summary>
	/// If Exit has no TriggerDeath, the as cast yields null and setting enabled throws
	/// NullReferenceException; Missiya behaves the same with Mission2.
	/// </summary>
	void Exizibit(){
		(Exit.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = true;
	} //открывает финальную миссию
	
	void Missiya(){
		(Mision.GetComponent(typeof(Mission2)) as Mission2).enabled = false;
	} //закрывает миссию после убийства вице
	
	void MainMenu(){
		Application.LoadLevel (0);
	} // меню пауза
	
	void MainMenu1(){
		Application.LoadLevel (7);
	} //финальная сцена для свойх диалогов и выбора
	
	void MenuCost(){
		MenuMain.SetActiveRecursively(true);
	} //выбор в начале диалога на выбор хочешь магазин или не  
	
	void MenuNot(){
		MenuMain.SetActiveRecursively(false);
	} 
}
