/*
 * Adds one to the saved "count" when the player presses E inside this trigger, then destroys this
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class Collect : MonoBehaviour
{
	public int Bottle ;
	
	public virtual void Update ()
	{
		// Reloaded every frame so several pickups add to one shared saved total.
		Bottle = PlayerPrefs.GetInt ("count") ;
	}
	
	public virtual void OnTriggerStay ( Collider Other  )
	{
		if( Other .tag == "Player"  && Input.GetKeyDown(KeyCode.E) )
		{
			Bottle = Bottle + 1 ;
			PlayerPrefs.SetInt ("count", Bottle ) ;
			Destroy( gameObject   ) ;
		}
	}
}
