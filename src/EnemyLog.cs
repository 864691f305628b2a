using System;
using UnityEngine;

[Serializable]
public partial class EnemyLog : MonoBehaviour
{
	public int Health;

	public GameObject Igrok;
	
	public EnemyLog()
	{
		Health = 100;
	}

	public virtual void ApplyDammage(int TheDammage)
	{
		Health -= TheDammage;
		// Also true on every later hit, so Dead can run repeatedly.
		if (Health <= 0)
		{
			Dead();
		}
	}

	/// <summary>
	/// The enemy dies as EnemyLogic does: its object is destroyed.
	/// </summary>
	public virtual void Dead()
	{
		GameObject.Destroy(gameObject);
	}
}
