using UnityEngine;

/// <summary>
/// Unlike TriggerDeath, leaving the trigger never resets the flag, so after one entry pressing F
/// activates the teleporter from anywhere.
/// </summary>
public 	class TriggerLife : MonoBehaviour {
	
	public GameObject Teleporter;
	public bool yourVar = false; 
	//если налетел на ловушку телепорта и не вышел проигрыш не работает

	void OnTriggerEnter(Collider other){
		yourVar = true;
	}
	void Update () {
		if (yourVar == true) {
			// GetKeyDown fires only on the frame the key goes down, so holding F activates it
			// once.
			if (Input.GetKeyDown (KeyCode.F)) {
				Teleporter.SetActiveRecursively (true);
			} 
		}
	}	
}
