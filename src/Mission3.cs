/*
 * Moshon picks a scene from the loading1 to loading3 flags: 1,0,0 loads scene 1, 1,1,0 loads scene
 * 2, and 1,1,1 loads scene 3, activating lvl1, lvl2 or lvl3 first.
 */
using UnityEngine;

public class Mission3 : MonoBehaviour
{
public GameObject lvl1;
public GameObject lvl2;
public GameObject lvl3;
public int load1 = 0;
public int load2 = 0;
public int load3 = 0;
	
	public virtual void Start () {
if ( PlayerPrefs.HasKey("loading1"))
load1= PlayerPrefs.GetInt("loading1");

if ( PlayerPrefs.HasKey("loading2"))
load2= PlayerPrefs.GetInt("loading2");

if ( PlayerPrefs.HasKey("loading3"))
load3= PlayerPrefs.GetInt("loading3");
}

	public virtual void Moshon()
	{
		// The three conditions exclude each other, so at most one scene loads; any other mix, such
		// as no saved flags, does nothing.
		if ( load1 == 1 && load2 == 0 && load3 == 0)
		{
			lvl1.SetActiveRecursively(true);
			Application.LoadLevel(1);	
		}
	if ( load1 == 1 && load2 == 1 && load3 == 0)
		{
			lvl2.SetActiveRecursively(true);
			Application.LoadLevel(2);	
		}
	if ( load1 == 1 && load2 == 1 && load3 == 1)
		{
			lvl3.SetActiveRecursively(true);
			Application.LoadLevel(3);	
		}
	}
}
