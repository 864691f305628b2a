/*
 * Same flag logic as TriggerDeath: any collider's enter shows Teleporter each frame, its exit
 * hides it, and before either event it is untouched.
 */
using UnityEngine;

public class TriggerDeath2 : MonoBehaviour {
	
	public GameObject Teleporter; 
	public bool yourVar = false; 
	public bool yourVar2 = false; 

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
