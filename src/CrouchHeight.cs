/*
 * Lowers the character controller to half its starting height while C is held, and eases it back
 * otherwise, moving the transform with it so the character stays on the ground.
 */
using System;
using UnityEngine;

[Serializable]
public class CrouchHeight : MonoBehaviour
{
	private CharacterController charController;
	
	private Transform theTransform;
	
	private float charHeight;
	
	public virtual void Start()
	{
		theTransform = base.transform;
		charController = (CharacterController)base.GetComponent(typeof(CharacterController));
		charHeight = charController.height;
	}
	
	public virtual void Update()
	{
		float targetHeight = charHeight;
		if (Input.GetKey("c"))
		{
			targetHeight = charHeight * 0.50f;
		}
		float lastHeight = charController.height;
		charController.height = Mathf.Lerp(charController.height, targetHeight, 5 * Time.deltaTime);
		// Moving by half the height change keeps the capsule's bottom level: shrinking from 2 to
		// 1.9 lowers y by 0.05.
		float newY = theTransform.position.y + (charController.height - lastHeight) / 2;
		Vector3 position = theTransform.position;
		position.y = newY;
		theTransform.position = position;
	}
}
