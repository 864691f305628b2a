/*
 * Every 1.5 seconds, sets the "dig" animation to a random speed from 0.4 to 1.1.
 */
using UnityEngine;

public class AnimationSpeed : MonoBehaviour {
private float NextChange = 0;

public void  FixedUpdate (){
	if ( NextChange < Time.time )   {
			animation["dig"].speed= Random.Range (0.4f,1.1f);
			NextChange = Time.time+1.5f;
	}
}
}
