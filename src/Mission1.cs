/*
 * Runs a collect-4 mission whose counter is raised by SpiderDead. Once the mission is complete,
 * Update saves ismissioncompleate1 every frame and moves viewfinal from TriggerDeath to
 * TriggerDeath2, or to neither when TriggerDeath3 is on. It also swaps Labelsa for Labelsi. If
 * isothermission is 1, Update also saves ismissioncompleate2 and shows Labelsu or Labelsy
 * depending on TriggerDeath3. Start restores both flags and writes loading3 and loading6 as 1.
 */
using UnityEngine;

public class Mission1 : MonoBehaviour
{	
	public GameObject Labelsu;
	public GameObject Labelsy;
	public GameObject Labelsa;
	public GameObject Labelsi;
	public GameObject viewfinal;
	public GameObject[] obrazec;
	public bool isview = false;
	public bool isviewfinal = false;
	public bool ismission = false;
	public bool demon = false;
	public bool rueng = false;
	public int ismissioncompleate = 0;
	public int isothermission = 0;
	public int SpiderKills = 0;
	public int load6 = 0;
	public int load3 = 0;

public virtual void Start () 
	{
	load3 = 1;
	load6 = 1;
	obrazec = GameObject.FindGameObjectsWithTag("PickUp");
	if ( PlayerPrefs.HasKey("ismissioncompleate1"))
	ismissioncompleate= PlayerPrefs.GetInt("ismissioncompleate1");
if ( PlayerPrefs.HasKey("ismissioncompleate2"))
	isothermission= PlayerPrefs.GetInt("ismissioncompleate2");
	
	PlayerPrefs.SetInt("loading3", load3);
	PlayerPrefs.SetInt("loading6", load6);
	}

	public virtual void Kolega()
	{
		isview=false;
		ismission = true;
	}
	
		public virtual void OnGUI () 
	{
		
		if ( ismission && ismissioncompleate == 0 && !isviewfinal && !rueng) {   GUI.Box(new Rect(Screen.width - 83, Screen.height - 95, 80, 30), "");

	// After Rueng is called, this label switches to Russian text; the box disappears once the
	// mission completes.
	GUI.Label (new Rect (Screen.width - 80, Screen.height - 90, 80, 30), "Collected " + SpiderKills + " /4");

} else if ( ismission && ismissioncompleate == 0 && !isviewfinal && rueng) {   GUI.Box(new Rect(Screen.width - 83, Screen.height - 95, 80, 30), "");

	GUI.Label (new Rect (Screen.width - 80, Screen.height - 90, 80, 30), "Собрано " + SpiderKills + " /4");

} 
	}
	
	public virtual void Update () 
	{
	
	// Completion forces ismission back on, so after completion Final's clearing lasts only until
	// the next Update, and the block below runs every frame.
	if ( ismissioncompleate == 1 )	
	ismission = true;
	
	// For example, with ismission true, the fourth SpiderDead call makes SpiderKills 4, and the
	// next Update sets completion.
	if ( ismission && SpiderKills >= 4)	
	ismissioncompleate = 1;
	
		if ( ismission && ismissioncompleate == 1)
	{
	PlayerPrefs.SetInt("ismissioncompleate1", ismissioncompleate);
	viewfinal.GetComponent<TriggerDeath>().enabled = false;
	viewfinal.GetComponent<TriggerDeath2>().enabled = true;
	
	// TriggerDeath2 was enabled two lines above, so after this check exactly one of TriggerDeath2
	// and TriggerDeath3 is enabled.
	if ( viewfinal.GetComponent<TriggerDeath3>().enabled)
	viewfinal.GetComponent<TriggerDeath2>().enabled = false;
	
	
		Labelsi.SetActiveRecursively(true);
		Labelsa.SetActiveRecursively(false);
	
	if ( isothermission == 1)
	{
	PlayerPrefs.SetInt("ismissioncompleate2", isothermission);
	if ( viewfinal.GetComponent<TriggerDeath3>().enabled)
	{
		Labelsu.SetActiveRecursively(true);
		Labelsy.SetActiveRecursively(false);
	}
		
		else if ( !viewfinal.GetComponent<TriggerDeath3>().enabled)
	{
		Labelsy.SetActiveRecursively(true);
		Labelsu.SetActiveRecursively(false);
	}
	}
	  
	}	
		}
			public virtual void Final()
	{
	ismission = false;
	}
		public virtual void SpiderDead ()
	{
	SpiderKills++;
	}
	
			public virtual void Other ()
	{
	isothermission = 1;
	}
	
	public virtual void Mane2()
	{
	PlayerPrefs.SetInt("loading3", load3);
	PlayerPrefs.SetInt("ismissioncompleate1", ismissioncompleate);
	PlayerPrefs.SetInt("loading6", load6);
	PlayerPrefs.SetInt("ismissioncompleate2", isothermission);
	}

	/// <summary>
	/// Clerok saves only the two completion flags, while Mane2 and OnApplicationQuit also write
	/// loading3 and loading6.
	/// </summary>
	public virtual void Clerok ()
	{
	PlayerPrefs.SetInt("ismissioncompleate1", ismissioncompleate);
	PlayerPrefs.SetInt("ismissioncompleate2", isothermission);
	}
	
	public virtual void OnApplicationQuit()
	{
	PlayerPrefs.SetInt("loading6", load6);
	PlayerPrefs.SetInt("ismissioncompleate1", ismissioncompleate);
	PlayerPrefs.SetInt("loading3", load3);
	PlayerPrefs.SetInt("ismissioncompleate2", isothermission);
	}
	
			public virtual void Rueng ()
	{
	rueng = true;
}
}
