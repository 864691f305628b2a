/*
 * Draws a RESET button that reloads the current scene when pressed.
 */
using UnityEngine;

[System.Serializable]
public class Reset : MonoBehaviour {
	public virtual void OnGUI () {
		if (GUI.Button(new Rect(190, 5, 100, 30), "RESET")) Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void Main () {}
}
