/*
 * Pidr sends the NPC message to Sila and every one of its children.
 */
using UnityEngine;

public class syka : MonoBehaviour
{	
	public GameObject Sila;

	
public virtual void Pidr ()
{
	
Sila.BroadcastMessage("NPC");
}
}
