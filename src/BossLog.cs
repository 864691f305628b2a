using System;
using UnityEngine;

[Serializable]
public partial class BossLog : MonoBehaviour
{
	public int Health = 5000;
	public GameObject Target;
	public GameObject LabelAlter;
	public GameObject LabelOther;
	/// <summary>
	/// Damage reduces Health, starting at 5000. Dead runs on every hit that leaves Health at 0 or
	/// less, not just the first one.
	/// </summary>
	public virtual void ApplyDammage (int TheDammage)
	{
		Health -= TheDammage;
		if (Health <= 0)
			Dead();
}
	/// <summary>
	/// The enemy dies as EnemyLogic does: its object is destroyed.
	/// </summary>
	public virtual void Dead ()
	{
		GameObject.Destroy(gameObject);
	}
}
