/*
 * Any collider entering this trigger makes Update activate Teleporter each frame; after exit,
 * Update deactivates it each frame, and before any trigger event it is left alone.
 */
using UnityEngine;

public class TriggerDeath3 : MonoBehaviour
{
	public GameObject Teleporter;
	public bool yourVar = false;
	public bool yourVar2 = false;

	public virtual void OnTriggerEnter (Collider other) 
{
yourVar = true;
yourVar2 = false;
}

	public virtual void OnTriggerExit (Collider other) 
{
yourVar = false;
yourVar2 = true;
}
	
	public virtual void Update ()
{
	if ( yourVar)
	 Teleporter.SetActiveRecursively(true); 
	if ( yourVar2)
	 Teleporter.SetActiveRecursively(false); 
}
}
