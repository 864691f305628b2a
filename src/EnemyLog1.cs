using System;
using UnityEngine;

[Serializable]
public partial class EnemyLog1 : MonoBehaviour
{
	public int Health = 500;
	/// <summary>
	/// Health starts at 500. Dead runs on every hit while Health is 0 or less.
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
