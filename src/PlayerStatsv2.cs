/*
 * Holds player health, which starts and respawns at MaxHealth; damage that takes health to zero or
 * below sets RespawnMenuV2.playerIsDead.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerStatsV2 : MonoBehaviour
{
    public int MaxHealth;
    
    public int Health;
	
	public PlayerStatsV2()
	{
		MaxHealth = 100;
	}
	
	public virtual void Start()
	{
		Health = MaxHealth;
	}
	
	public virtual void ApplyDammage(int TheDammage)
	{
		Health -= TheDammage;
		if (Health <= 0)
		{
			Dead();
		}
	}
	
	public virtual void Dead()
	{
		RespawnMenuV2.playerIsDead = true;
		Debug.Log("Player Died");
	}
	
	public virtual void RespawnStats()
	{
		Health = MaxHealth;
	}
	
	/// <summary>
	/// Heals 30 below 70, else sets exactly 100 rather than MaxHealth: 50 becomes 80, 75 becomes
	/// 100.
	/// </summary>
	public virtual void PodHil()
	{
		if (Health < 70)
		{
			Health += 30;
		}
		else
		{
			Health = 100;
		}
	}
}
