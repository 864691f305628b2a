using UnityEngine;

public class Spawner : MonoBehaviour {
	
	public GameObject Cam;
	public GameObject barrel;
	public GameObject MainMenu;
	public GameObject Syka;
	public GameObject ButtonDver;
	public GameObject ButtonYdar;
	public GameObject Panel;
	public GameObject Player;
	public GameObject Menuha;
	
	/// <summary>
	/// Turns off the teleporter trigger, HUD buttons, health and gameplay camera before switching
	/// to the ending camera, then loads scene 3.
	/// </summary>
	void EndMission(){
		Menuha.SetActiveRecursively(false);//выключает кнопку меню
		(barrel.GetComponent(typeof(TriggerDeath)) as TriggerDeath).enabled = false; //выключает телепорт на следующую миссию
		Panel.SetActiveRecursively(false); //выкл кнопка квеста
		ButtonDver.SetActiveRecursively(false); //выкл кнопка двери
		ButtonYdar.SetActiveRecursively(false); //выкл кнопка удара
		(Player.GetComponent(typeof(HPNew)) as HPNew).enabled = false; //отключает хп
		// SetActive on Cam but SetActiveRecursively on Syka; the latter also switches children.
		Cam.SetActive(false);//выкл камеры в геймплее
		Syka.SetActiveRecursively(true);  //вкл финальную камеру
		Application.LoadLevel (3); 
	}
	
	void MenuMain(){
		Application.LoadLevel (0);
	} //выход из паузы
	
	void MenuMain1() {
		Application.LoadLevel (7);
	}
	
	void MenuCost() {
		MainMenu.SetActiveRecursively(true);
	} 
	
	void MenuNot() {
		MainMenu.SetActiveRecursively(false);
	}
}
