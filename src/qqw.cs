/*
 * Start finds objects by the Melee and Mace tags. Gaga turns off MeleeSystem on Melee only while
 * Tope's destr animation is playing, and never turns it back on.
 */
using UnityEngine;

public class qqw : MonoBehaviour
{	
	public GameObject Melee;
	public GameObject Tope;

		public virtual void Start ()
	{
		Melee = GameObject.FindGameObjectWithTag("Melee");
		Tope = GameObject.FindGameObjectWithTag("Mace");
	}
public virtual void Gaga ()
{
	
if ( Tope.animation.IsPlaying("destr") )
	Melee.GetComponent<MeleeSystem>().enabled=false; 
}
}
