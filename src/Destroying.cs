/*
 * Destroing hides the four buttons, destroys this object and sends SpiderDead to Vorot; Destroy is
 * deferred to the end of the frame, so the message still goes out.
 */
using System;
using UnityEngine;

[Serializable]
public class Destroying : MonoBehaviour
{
	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;
	public GameObject Button4;
	public GameObject Vorot;
		public virtual void Destroing ()
{
	
Button1.SetActiveRecursively(false);
Button2.SetActiveRecursively(false);
Button3.SetActiveRecursively(false);
Button4.SetActiveRecursively(false);
UnityEngine.Object.Destroy(gameObject); 
Vorot.SendMessage("SpiderDead");
}
}
