/*
 * Runs a kill-20 mission. Update shows view until Koleka accepts the mission, and SpiderDead
 * counts kills. Reaching 20 shows viewfinal and marks completion, and Final then hides viewfinal
 * and saves. Progress is kept in PlayerPrefs under ismission1compleate, and Start writes loading2
 * and loading5 as 1; Mission3 reads loading2 to pick a scene.
 */
using UnityEngine;

public class Mission : MonoBehaviour
{	
	public GameObject viewfinal;
	public GameObject view;
	public GameObject[] payk;
	public GameObject End;
	public bool isview = false;
	public bool isviewfinal = false;
	public bool ismission = false;
	public int ismissioncompleate = 0;
	public int load5 = 0;
	public int load2 = 0;
	public int SpiderKills = 0;
	public bool engru = false;

	public virtual void Start () 
	{
	load5 = 1;
	load2 = 1;
	payk = GameObject.FindGameObjectsWithTag("payk");
	if ( PlayerPrefs.HasKey("ismission1compleate"))
	ismissioncompleate= PlayerPrefs.GetInt("ismission1compleate");
	PlayerPrefs.SetInt("loading2", load2);
	PlayerPrefs.SetInt("loading5", load5);
	}
	
	
	
		public virtual void Koleka()
	{
		isview=false;
		ismission = true;
			view.SetActive(false);
	}
	
		public virtual void OnGUI () 
	{
		
		// The counter shows only while the mission is accepted and not yet complete; after Engru
		// is called, its label switches to Russian text.
		if ( ismission && ismissioncompleate == 0 && !isviewfinal && !engru) {   GUI.Box(new Rect(Screen.width - 83, Screen.height - 95, 80, 30), "");

	GUI.Label (new Rect (Screen.width - 80, Screen.height - 90, 80, 30), "Kills " + SpiderKills + " /20");

} else if ( ismission && ismissioncompleate == 0 && !isviewfinal && engru) {   GUI.Box(new Rect(Screen.width - 83, Screen.height - 95, 80, 30), "");

	GUI.Label (new Rect (Screen.width - 80, Screen.height - 90, 80, 30), "Убито " + SpiderKills + " /20");

} 
	}
	
	public virtual void Update () 
	{
	
		if ( ismissioncompleate == 1 )	
	        End.GetComponent<TriggerDeath>().enabled=true; 
	
		// Until Koleka sets ismission, isview is forced true every frame, so view is reactivated
		// even if something else hides it.
		if ( ismissioncompleate == 0 && ismission == false)
	{
	isview = true;	
	}
	
	  if ( isview && ismission == false && ismissioncompleate ==0 )	
	view.SetActive(true); 
	
		// This runs every frame while ismission is true, so viewfinal stays shown until Final
		// clears ismission.
		if ( ismission && SpiderKills >= 20)
	{
	viewfinal.SetActive(true);
		ismissioncompleate = 1;
	}
		}
	
		public virtual void Final()
	{
	ismission = false;		
	viewfinal.SetActive(false);
	PlayerPrefs.SetInt("ismission1compleate", ismissioncompleate);
	}
	
	public virtual void OnApplicationQuit () 
	{
	PlayerPrefs.SetInt("ismission1compleate", ismissioncompleate);
	PlayerPrefs.SetInt("loading2", load2);
	PlayerPrefs.SetInt("loading5", load5);
	}
		public virtual void SpiderDead ()
	{
	SpiderKills++;

}
	
	public virtual void Mane1()
	{
	PlayerPrefs.SetInt("loading2", load2);
	PlayerPrefs.SetInt("loading5", load5);
	}
	
			public virtual void Engru ()
	{
	engru = true;
}
}
