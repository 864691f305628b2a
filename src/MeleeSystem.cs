/*
 * Lyc plays the destr animation and raycasts forward from this object, sending ApplyDammage with
 * TheDammage to the first hit closer than MaxDistance; Update returns TheMace to idle whenever
 * nothing plays.
 */
using UnityEngine;
[System.Serializable]
public class MeleeSystem : MonoBehaviour {
	public int TheDammage = 50;
	public float Distance;
	public float MaxDistance = 5;
	public Transform TheMace;
	
	public virtual void Update ()
	{
		if(!TheMace.animation.isPlaying)
		{
			TheMace.animation.CrossFade("idle");	
		}
	}
	public virtual void Lyc ()
	{
		TheMace.animation.Play("destr");
		RaycastHit hit;
		if(Physics.Raycast(transform.position,transform.TransformDirection(Vector3.forward), out hit))
		{
			Distance = hit.distance;
			// A hit at exactly MaxDistance, such as 5, is out of range.
			if(!(Distance >= MaxDistance))
			{
				hit.transform.SendMessage("ApplyDammage",TheDammage, SendMessageOptions.DontRequireReceiver);	
			}
		}
		if(!TheMace.animation.isPlaying)
		{
			TheMace.animation.CrossFade("idle");	
		}
		if(Input.GetKeyUp(KeyCode.LeftShift))
		{
			TheMace.animation.CrossFade("idle");
		}
	}
	
}
