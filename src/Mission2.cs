/*
 * Koleka marks the mission complete. From then on, Update each frame shows view, hides viewfinal,
 * activates Melee and Topor, and moves the enabled TriggerDeath from Mama to Starik. Completion is
 * saved under ismission12compleate and restored in Start, so a finished mission reapplies these
 * changes on the next load. Start also writes loading1 and loading4 as 1, and Mission3 reads
 * loading1.
 */
using UnityEngine;

public class Mission2 : MonoBehaviour
{
public GameObject viewfinal;

public GameObject view;
public GameObject Melee;
public GameObject Topor;
public GameObject Mama;
public GameObject Starik;

public int load1 = 0;
public int load4 = 0;
public int ismissioncompleate = 0;

public virtual void Start () {
load4 = 1;
load1 = 1;
	if ( PlayerPrefs.HasKey("ismission12compleate"))
	ismissioncompleate= PlayerPrefs.GetInt("ismission12compleate");
	
	
	PlayerPrefs.SetInt("loading1", load1);
	PlayerPrefs.SetInt("loading4", load4);
}

	public virtual void Koleka ()
	{
	ismissioncompleate = 1;
}

	public virtual void Update ()
{
	if ( ismissioncompleate == 1)	
	{
	view.SetActiveRecursively(true);
	viewfinal.SetActiveRecursively(false);
	Melee.SetActive(true);
	Topor.SetActive(true);
	Mama.GetComponent<TriggerDeath>().enabled = false;
	Starik.GetComponent<TriggerDeath>().enabled = true;
	}
}
		public virtual void OnApplicationQuit () 
	{
		PlayerPrefs.SetInt("loading4", load4);
		PlayerPrefs.SetInt("loading1", load1);
	PlayerPrefs.SetInt("ismission12compleate", ismissioncompleate);
	}
	public virtual void Mane()
	{
	PlayerPrefs.SetInt("loading4", load4);
		PlayerPrefs.SetInt("loading1", load1);
	PlayerPrefs.SetInt("ismission12compleate", ismissioncompleate);
	}
	
	public virtual void Clerk()
	{
	PlayerPrefs.SetInt("ismission12compleate", ismissioncompleate);
	}
}
