/*
 * Subtracts ApplyDammage amounts from Health; once Health is zero or below, Update enables Exit's
 * TriggerDeath, deactivates Chychel, activates Sarai and destroys this object.
 */
using UnityEngine;
[System.Serializable]
public class EnemyLogic : MonoBehaviour {
	public GameObject Sarai;
	public int Health = 100;
	public GameObject Exit;
	public GameObject Chychel;
	public virtual void Update ()
	{
		if (Health <= 0) {
			Death ();
			Dead ();
		}
	}
	public virtual void ApplyDammage (int TheDammage)
	{
		// There is no lower bound, so Health can go negative.
		Health -= (TheDammage);
	}
	public virtual void Dead ()
	{
		GameObject.Destroy(gameObject);
	}
	public virtual void Death ()
	{
		Exit.GetComponent<TriggerDeath>().enabled = (true);
		Chychel.SetActiveRecursively(false);
		Sarai.SetActiveRecursively(true);
	}
}
