/*
 * Deletes every PlayerPrefs key each frame while this component is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class DeleteRows : MonoBehaviour
{
	public virtual void Update ()
	{
		PlayerPrefs.DeleteAll () ;
	}
}
