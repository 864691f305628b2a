/*
 * Bita enables the EnemyLogic components on Pygalo and Pagylo, so their Update health checks start
 * running.
 */
using UnityEngine;
[System.Serializable]
public class Mace_Active : MonoBehaviour {
	public GameObject Pygalo;
	public GameObject Pagylo;
	public virtual void Bita ()
	{
		Pygalo.GetComponent<EnemyLogic>().enabled = (true);
		Pagylo.GetComponent<EnemyLogic>().enabled = (true);
	}
	
}
