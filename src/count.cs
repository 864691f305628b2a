/*
 * Each frame copies the PlayerPrefs int count, or 0 when the key is missing, into the BottleCount
 * text.
 */
using UnityEngine;

public class count : MonoBehaviour
{	
	public GUIText BottleCount;
	public string BottleText = "";
	public int BottleInt;

	
public virtual void Update ()
{
	
BottleInt = PlayerPrefs.GetInt("count");


BottleText = BottleInt.ToString();
BottleCount.text = BottleText;

}
}
