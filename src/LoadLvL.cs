/*
 * Dick activates the Syka object and all of its children.
 */
using UnityEngine;

public class LoadLvL : MonoBehaviour
{	
	public GameObject Syka;
	
	public virtual void Dick()
	{
Syka.SetActiveRecursively(true); 	
	}
}
