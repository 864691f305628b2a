/*
 * Toggles a Teleporter object from trigger contact: enter and exit set opposite flags, and Update
 * reapplies the matching state every frame.
 */
using UnityEngine;

public class TriggerDeath : MonoBehaviour {
	
	public GameObject Teleporter; 
	public bool yourVar = false; 
	public bool yourVar2 = false; 
	//если налетел на ловушку телепорта и вышел проигрыш работает

	void OnTriggerEnter(Collider other){
		yourVar = true;
		yourVar2 = false;
	}
	void OnTriggerExit(Collider other){
		yourVar = false;
		yourVar2 = true;
	}
	
	void Update() {
		if (yourVar == true){
			Teleporter.SetActiveRecursively(true);
		}
		if(yourVar2 == true){
			Teleporter.SetActiveRecursively(false);
		}
	}
}
