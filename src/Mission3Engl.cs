/*
 * Reads three saved progress flags at start and, when Momka is invoked, opens the mission scene
 * that matches which of them are set.
 */
using UnityEngine;

public class Mission3Engl : MonoBehaviour {
	
	public GameObject lvl1; //игровые миссии
	public GameObject lvl2;  
	public GameObject lvl3; 

	public int load4; //Загрузка лестницы1
	public int load5; //Загрузка лестницы2
	public int load6; //Загрузка лестницы3

	/// <summary>
	/// A missing key leaves the field at its inspector value instead of setting it to 0.
	/// </summary>
	void Start () {
		//loading
		if (PlayerPrefs.HasKey ("loading4")) {
			load4 = PlayerPrefs.GetInt("loading4");
		}
		if (PlayerPrefs.HasKey ("loading5")) {
			load5 = PlayerPrefs.GetInt("loading5");
		}
		if (PlayerPrefs.HasKey ("loading6")) {
			load6 = PlayerPrefs.GetInt("loading6");
		}
	}
	
	/// <summary>
	/// The three tests cannot match together. For example, load4=1, load5=1, load6=0 activates lvl2
	/// and loads scene 5, while a pattern such as load4=0 does nothing.
	/// </summary>
	void Momka() {
		if (load4 == 1 && load5 == 0 && load6 == 0) {
			lvl1.SetActiveRecursively(true);
			Application.LoadLevel(4);
		}
		if (load4 == 1 && load5 == 1 && load6 == 0) {
			lvl2.SetActiveRecursively(true);
			Application.LoadLevel(5);
		}
		if (load4 == 1 && load5 == 1 && load6 == 1) {
			lvl3.SetActiveRecursively(true);
			Application.LoadLevel(6);
		}
	}
}
