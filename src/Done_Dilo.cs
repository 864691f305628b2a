/*
 * Switches which TriggerDeath variant is enabled on Kal, and in Lel also enables TriggerDeath on
 * Karta. Each method sets a fixed combination: Lal enables TriggerDeath2 in place of TriggerDeath,
 * Lol leaves only TriggerDeath3 on, Lil turns all three off, and Lyl restores TriggerDeath over
 * TriggerDeath2. The methods keep no state, so the last one called decides.
 */
using UnityEngine;

public class Done_Dilo : MonoBehaviour {
	
	public GameObject Kal;
	
	public GameObject Karta;
	
	public void Lal()//змінити
	{
		(Kal.GetComponent(typeof(TriggerDeath2)) as MonoBehaviour).enabled = true;  
		(Kal.GetComponent(typeof(TriggerDeath)) as MonoBehaviour).enabled = false;
	}
    public void Lol()//змінити(камінь)
	{
		(Kal.GetComponent(typeof(TriggerDeath)) as MonoBehaviour).enabled = false;  
		(Kal.GetComponent(typeof(TriggerDeath2)) as MonoBehaviour).enabled = false;
		(Kal.GetComponent(typeof(TriggerDeath3)) as MonoBehaviour).enabled = true;
		
	}
	public void Lil()//знищити
	{
		(Kal.GetComponent(typeof(TriggerDeath)) as MonoBehaviour).enabled = false;  
		(Kal.GetComponent(typeof(TriggerDeath2)) as MonoBehaviour).enabled = false;
		(Kal.GetComponent(typeof(TriggerDeath3)) as MonoBehaviour).enabled = false;
		
	}
	public void Lel()//навпроти
	 {
		 
		(Kal.GetComponent(typeof(TriggerDeath)) as MonoBehaviour).enabled = false;  
       (Karta.GetComponent(typeof(TriggerDeath)) as MonoBehaviour).enabled = true;
	 }
	public void Lyl()//не навпроти
	{
		(Kal.GetComponent(typeof(TriggerDeath2)) as MonoBehaviour).enabled = false;  
		(Kal.GetComponent(typeof(TriggerDeath)) as MonoBehaviour).enabled = true;
	}
}
