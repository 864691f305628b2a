/*
 * Switches a set of task, in-quest and completion panels on and off; each method shows one panel
 * and hides the ones it replaces. The isQuest flag, set by Quest, decides whether Active opens the
 * first task panel or the in-quest panel. Other methods enable the TriggerDeath component on
 * Teleport and swap two buttons for Topor and an attack button. Every method is public and none is
 * called within the class, so the order of calls is decided by outside callers.
 */
using System;
using UnityEngine;

[Serializable]
public class NPC : MonoBehaviour
{
	public GameObject TaskPanel ;
	
	public GameObject PCamera ;
	
	public GameObject PCamera2 ;
	
	public GameObject TaskPanel2 ;
	
	public GameObject TaskInQuest ;
	
	public bool isQuest  ;
	
	public GameObject[] collectors  ;
	
	public GameObject TaskPanel3 ;
	
	public GameObject TaskPanel4 ;
	
	public GameObject TaskPanel5 ;
	
	public GameObject TaskPanel6 ;
	
	public GameObject Teleport ;
	
	public GameObject TaskInQuest2 ;
	
	public GameObject TaskInQuest3 ;
	
	public GameObject TaskDone ;
	
	public GameObject TaskDone1 ;
	
	public GameObject TaskDone2 ;
	
	public GameObject Button ;
	
	public GameObject Button1 ;
	
	public GameObject Topor ;
	
	public GameObject ButtonAttack ;
	
	/// <summary>
	/// Has no effect beyond calling Active.
	/// </summary>
	public virtual void Otsos ()
	{
		Active () ;
	}
	
	/// <summary>
	/// Hides all twelve task, in-quest and done panels; the buttons, cameras, Teleport and Topor
	/// keep their state.
	/// </summary>
	public virtual void DeActive ()
	{
		TaskInQuest3.SetActiveRecursively (false ) ;
		TaskInQuest2.SetActiveRecursively (false ) ;
		TaskPanel.SetActiveRecursively (false ) ;
		TaskPanel3.SetActiveRecursively (false ) ;
		TaskPanel2.SetActiveRecursively (false ) ;
		TaskPanel4.SetActiveRecursively (false ) ;
		TaskPanel5.SetActiveRecursively (false ) ;
		TaskPanel6.SetActiveRecursively (false ) ;
		TaskInQuest.SetActiveRecursively (false ) ;
		TaskDone.SetActiveRecursively (false ) ;
		TaskDone1.SetActiveRecursively (false ) ;
		TaskDone2.SetActiveRecursively (false ) ;
	}
	
	/// <summary>
	/// Before Quest runs, this shows TaskPanel and hides TaskPanel2; afterwards it only shows
	/// TaskInQuest and leaves TaskPanel as it was.
	/// </summary>
	public virtual void Active ()
	{
		if( ! isQuest  )
		{
			TaskPanel.SetActiveRecursively (true ) ;
			TaskPanel2.SetActiveRecursively (false ) ;
		}
		if( isQuest  )
		{
			TaskInQuest.SetActiveRecursively (true ) ;
		}
	}
	
	public virtual void Active2 ()
	{
		TaskPanel2.SetActiveRecursively (true ) ;
		TaskPanel.SetActiveRecursively (false ) ;
		TaskPanel3.SetActiveRecursively (false ) ;
	}
	
	public virtual void Active3 ()
	{
		TaskPanel3.SetActiveRecursively (true ) ;
		TaskPanel.SetActiveRecursively (false ) ;
	}
	
	/// <summary>
	/// Returns to TaskPanel2 from panel 3, 5 or 6; unlike Active2 it does not touch TaskPanel.
	/// </summary>
	public virtual void Active4 ()
	{
		TaskPanel2.SetActiveRecursively (true ) ;
		TaskPanel3.SetActiveRecursively (false ) ;
		TaskPanel6.SetActiveRecursively (false ) ;
		TaskPanel5.SetActiveRecursively (false ) ;
	}
	
	public virtual void Active5 ()
	{
		TaskPanel5.SetActiveRecursively (true ) ;
		TaskPanel2.SetActiveRecursively (false ) ;
		TaskPanel3.SetActiveRecursively (false ) ;
		TaskPanel6.SetActiveRecursively (false ) ;
	}
	
	public virtual void Active6 ()
	{
		TaskPanel6.SetActiveRecursively (true ) ;
		TaskPanel2.SetActiveRecursively (false ) ;
		TaskPanel3.SetActiveRecursively (false ) ;
		TaskPanel5.SetActiveRecursively (false ) ;
	}
	
	/// <summary>
	/// The as-cast yields null if Teleport has no TriggerDeath, so setting enabled then throws.
	/// </summary>
	public virtual void On ()
	{
		( Teleport.GetComponent (typeof( TriggerDeath )) as TriggerDeath ).enabled = true ;
	}
	
	public virtual void Quest ()
	{
		isQuest = true ;
	}
	
	/// <summary>
	/// On2 and On3 replace TaskInQuest and TaskDone with the second or third in-quest panel.
	/// </summary>
	public virtual void On2 ()
	{
		TaskInQuest2.SetActiveRecursively (true ) ;
		TaskInQuest.SetActiveRecursively (false ) ;
		TaskDone.SetActiveRecursively (false ) ;
	}
	
	public virtual void On3 ()
	{
		TaskInQuest3.SetActiveRecursively (true ) ;
		TaskInQuest.SetActiveRecursively (false ) ;
		TaskDone.SetActiveRecursively (false ) ;
	}
	
	public virtual void Done ()
	{
		TaskDone.SetActiveRecursively (true ) ;
	}
	
	/// <summary>
	/// Replaces the first completion panel with TaskDone1.
	/// </summary>
	public virtual void Dane ()
	{
		TaskDone.SetActiveRecursively (false ) ;
		TaskDone1.SetActiveRecursively (true ) ;
	}
	
	public virtual void Done2 ()
	{
		TaskDone2.SetActiveRecursively (true ) ;
	}
	
	/// <summary>
	/// Hides both buttons and shows Topor and ButtonAttack; this class never reverses it.
	/// </summary>
	public virtual void Off ()
	{
		Button.SetActiveRecursively (false ) ;
		Button1.SetActiveRecursively (false ) ;
		this.Topor.SetActiveRecursively (true ) ;
		ButtonAttack.SetActiveRecursively (true ) ;
	}
}
