/*
 * Holds one inspector-assigned GameObject reference; no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class Topor : MonoBehaviour {
	public GameObject Mace;

	public virtual void Main () {}
}
