/*
 * Dick hides Menyha, Label, Panel and Camer, activates Syka, then loads the scene at build index
 * 2.
 */
using UnityEngine;

public class LoadLvL1 : MonoBehaviour
{	
	public GameObject Syka;
	public GameObject Label;
	public GameObject Panel;
	public GameObject Camer;
	public GameObject Menyha;
	
	public virtual void Dick()
	{
Menyha.SetActiveRecursively(false);
Syka.SetActiveRecursively(true);
Label.SetActiveRecursively(false);
Panel.SetActiveRecursively(false);
Camer.SetActive(false);
Application.LoadLevel(2);
	}
}
