/*
 * Draws health and mana bars with IMGUI from static values shared by every instance. Update turns
 * the values into bar widths, and OnGUI draws them.
 */
using System;
using UnityEngine;

[Serializable]
public class HPNew : MonoBehaviour
{
public static float curHp = 300.0f;
public static float maxHp = 300.0f;
public static float curMana = 100.0f;
public static float maxMana = 100.0f;
	public Texture2D HpBarTexture;
	public Texture2D ManaBarTexture;
	public float hpBarLength;
	public float percentOfHp;
	public float manaBarLength;
	public float percentOfMana; 


public virtual void Start () 
{
	curMana = maxMana;	
			
}

public virtual void OnGUI(){
	
	if (curHp > 0)
		GUI.DrawTexture(new Rect(Screen.width/2-50, 50, hpBarLength, 10),HpBarTexture);
		if (curMana > 0)
		
		GUI.DrawTexture(new Rect(Screen.width/2-495, 20, manaBarLength,10),ManaBarTexture);
	
}

public virtual void Update(){
	percentOfHp = curHp/maxHp;
	// The full HP bar is 100 px wide, centred from Screen.width/2-50. For example, 270/300 HP gives 90 px.
	hpBarLength = percentOfHp*100;
	percentOfMana = curMana/maxMana;
	// A full mana bar is 330 px wide, so 50/100 mana gives 165 px.
	manaBarLength = percentOfMana*330;
	if(Input.GetKeyDown("h"))
		curHp -= 10;
		if(Input.GetKeyDown("m"))
		curMana -= 10;
}
	
	/// <summary>
	/// Subtracts Kar with no lower bound, so curMana can go below zero, and the mana bar is then
	/// not drawn.
	/// </summary>
	public virtual void Datik( float Kar)
{
	
curMana -= Kar;
}

public virtual void RespawnBar()
{
curMana = maxMana;	
}
/// <summary>
/// At 70 or more, mana is set to 100; otherwise 30 is added. For example, 60 becomes 90 and 75
/// becomes 100.
/// </summary>
public virtual void PodHeal()
{
if ( curMana >= 70)
		curMana = 100; 
		else
		curMana += 30; 
} 
}
