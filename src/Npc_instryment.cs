/*
 * DeActive destroys TaskPanel and Instryment outright, so they cannot be shown again.
 */
using UnityEngine;

public class Npc_instryment : MonoBehaviour {
	public GameObject TaskPanel;
	public GameObject Instryment;
	public virtual void DeActive()
	{
   Object.Destroy(TaskPanel);
   Object.Destroy(Instryment);
	}
}
