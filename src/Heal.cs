/*
 * Kil sends PodHeal and PodHil to Pers, then destroys its own object; Bastard hides all seven
 * Hilka objects along with their children.
 */
using System;
using UnityEngine;

[Serializable]
public class Heal : MonoBehaviour
{	
	public GameObject Pers;
	public GameObject Hilka1;
	public GameObject Hilka2;
	public GameObject Hilka3;
	public GameObject Hilka4;
	public GameObject Hilka5;
	public GameObject Hilka6;
	public GameObject Hilka7;

	public virtual void Kil ()
	{
		// HPNew handles PodHeal, which adds 30 mana and caps it at 100.
		Pers.SendMessage("PodHeal");
				Pers.SendMessage("PodHil");
		  UnityEngine.Object.Destroy(gameObject); 
}
	
	public virtual void Bastard ()
	{
		
Hilka1.SetActiveRecursively(false);
Hilka2.SetActiveRecursively(false);
Hilka3.SetActiveRecursively(false);
Hilka4.SetActiveRecursively(false);
Hilka5.SetActiveRecursively(false);
Hilka6.SetActiveRecursively(false);
Hilka7.SetActiveRecursively(false);
		
	}
}
