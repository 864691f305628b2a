/*
 * Holds one inspector-assigned GameObject reference; no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class Macek : MonoBehaviour {
	public GameObject TheMace;

	public virtual void Main () {}
}
