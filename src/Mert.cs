/*
 * While something is inside this trigger, Update enables Shake2 on the object named First Person
 * Controller each frame, and after exit it disables Shake2 each frame; before any trigger event it
 * changes nothing.
 */
using UnityEngine;

public class Mert : MonoBehaviour
{	
	public bool yourVar3 = false;
	public bool yourVar4 = false;
	public GameObject Whatever;
		 
	public virtual void OnTriggerEnter (Collider other) 
{
yourVar3 = true;
yourVar4 = false;
}

	public virtual void OnTriggerExit (Collider other) 
{
yourVar3 = false;
yourVar4 = true;
}
	
			public virtual void Update ()
{
	if ( yourVar3)
	 (GameObject.Find("First Person Controller").GetComponent("Shake2") as MonoBehaviour).enabled=true; 
if(yourVar4)
(GameObject.Find("First Person Controller").GetComponent("Shake2") as MonoBehaviour).enabled=false; 
}
}
