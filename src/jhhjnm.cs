/*
 * Kar enables the MeleeSystem on Kal, turning on its idle-animation Update.
 */
using UnityEngine;
[System.Serializable]
public class jhhjnm : MonoBehaviour {
	public GameObject Kal;
	public virtual void Kar ()
	{
		Kal.GetComponent<MeleeSystem>().enabled = (true);
	}
	
}
