/*
 * Pairs of methods turn a trigger component on or off on one of four objects (W, Wa, Waz, Wazi)
 * and show or hide a matching button object at the same time. Methods with no numeric suffix use
 * TriggerDeath with Button, Button2, Button3 or Button4. Suffix 1 uses TriggerDeath2 with the
 * *done objects, and suffix 2 uses TriggerDeath3 with the *done1 objects. Wa and Waz have all
 * three levels, while W and Wazi have only the first two. No method checks the current state, so
 * calls in any order simply overwrite it.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonsOff : MonoBehaviour
{
	public GameObject W;
	public GameObject Wa;
	public GameObject Waz;
	public GameObject Wazi;
	public GameObject Button;
	public GameObject Buttondone;
	public GameObject Button2;
	public GameObject Button2done;
	public GameObject Button2done1;
	public GameObject Button3;
	public GameObject Button3done;
	public GameObject Button3done1;
	public GameObject Button4;
	public GameObject Button4done;
		/// <summary>
		/// W must carry a TriggerDeath component; if GetComponent finds none it returns null, and
		/// the enable line throws before Button is touched.
		/// </summary>
		public virtual void wActive ()
{

{W.GetComponent<TriggerDeath>().enabled=true;}

{Button.SetActiveRecursively(true);}	


}
	public virtual void wDeActive ()
{

{W.GetComponent<TriggerDeath>().enabled=false;}
{Button.SetActiveRecursively(false);}	



}

		public virtual void waActive ()
{

{Wa.GetComponent<TriggerDeath>().enabled=true;}
{Button2.SetActiveRecursively(true);}




}

	public virtual void waDeActive ()
{

{Wa.GetComponent<TriggerDeath>().enabled=false;}
{Button2.SetActiveRecursively(false);}




}

public virtual void wazActive ()
{

{Waz.GetComponent<TriggerDeath>().enabled=true;}
{Button3.SetActiveRecursively(true);}




}

	/// <summary>
	/// This turns on TriggerDeath2 without turning off TriggerDeath, so both stay enabled on Waz
	/// unless wazDeActive is also called.
	/// </summary>
	public virtual void wazActive1 ()
{

{Waz.GetComponent<TriggerDeath2>().enabled=true;}
{Button3done.SetActiveRecursively(true);}




}

	public virtual void wazActive2 ()
{

{Waz.GetComponent<TriggerDeath3>().enabled=true;}
{Button3done1.SetActiveRecursively(true);}




}


	public virtual void wazDeActive ()
{

{Waz.GetComponent<TriggerDeath>().enabled=false;}
{Button3.SetActiveRecursively(false);}




}

	public virtual void wazDeActive1 ()
{

{Waz.GetComponent<TriggerDeath2>().enabled=false;}
{Button3done.SetActiveRecursively(false);}




}

	public virtual void wazDeActive2 ()
{

{Waz.GetComponent<TriggerDeath3>().enabled=false;}
{Button3done1.SetActiveRecursively(false);}




}

	public virtual void waActive1 ()
{

{Wa.GetComponent<TriggerDeath2>().enabled=true;}
{Button2done.SetActiveRecursively(true);}




}

	public virtual void waDeActive1 ()
{

{Wa.GetComponent<TriggerDeath2>().enabled=false;}
{Button2done.SetActiveRecursively(false);}




}

	public virtual void waActive2 ()
{

{Wa.GetComponent<TriggerDeath3>().enabled=true;}
{Button2done1.SetActiveRecursively(true);}




}

	public virtual void waDeActive2 ()
{

{Wa.GetComponent<TriggerDeath3>().enabled=false;}
{Button2done1.SetActiveRecursively(false);}




}


	public virtual void wActive1 ()
{

{W.GetComponent<TriggerDeath2>().enabled=true;}
{Buttondone.SetActiveRecursively(true);}	


}
	public virtual void wDeActive1 ()
{

{W.GetComponent<TriggerDeath2>().enabled=false;}
{Buttondone.SetActiveRecursively(false);}	



}


	public virtual void waziActive ()
{

{Wazi.GetComponent<TriggerDeath>().enabled=true;}

{Button4.SetActiveRecursively(true);}	


}
	public virtual void waziDeActive ()
{

{Wazi.GetComponent<TriggerDeath>().enabled=false;}
{Button4.SetActiveRecursively(false);}	



}

		public virtual void waziActive1 ()
{

{Wazi.GetComponent<TriggerDeath2>().enabled=true;}

{Button4done.SetActiveRecursively(true);}	


}
	public virtual void waziDeActive1 ()
{

{Wazi.GetComponent<TriggerDeath2>().enabled=false;}
{Button4done.SetActiveRecursively(false);}	



}
}
