/*
 * Each frame picks CharacterMotor's forward speed and a target controller height from input:
 * sprint needs grounding plus either shift, and C crouches at half height. Height eases toward the
 * target, and the transform shifts to keep the capsule's bottom level.
 */
using System;
using UnityEngine;

[Serializable]
public class SprintAndCrouch : MonoBehaviour
{
	public float walkSpeed;
	
	public float crouchSpeed;
	
	public float sprintSpeed;
	
	private CharacterMotor charMotor;
	
	private CharacterController charController;
	
	private Transform theTransform;
	
	private float charHeight;
	
	public SprintAndCrouch()
	{
		walkSpeed = 7f;
		crouchSpeed = 3f;
		sprintSpeed = 13f;
	}

	public virtual void Start()
	{
		charMotor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
		theTransform = base.transform;
		charController = (CharacterController)base.GetComponent(typeof(CharacterController));
		charHeight = charController.height;
	}
	
	public virtual void Update()
	{
		float targetHeight = charHeight;
		float speed = walkSpeed;
		if (charController.isGrounded && (Input.GetKey("left shift") || Input.GetKey("right shift")))
		{
			speed = sprintSpeed;
		}
		// Checked after sprint, so crouch speed wins when both keys are held.
		if (Input.GetKey("c"))
		{
			targetHeight = charHeight * 0.50f;
			speed = crouchSpeed;
		}
		charMotor.movement.maxForwardSpeed = speed;
		float lastHeight = charController.height;
		// Lerp closes 5*deltaTime of the remaining gap each frame: at 0.02 s per frame, a tenth.
		charController.height = Mathf.Lerp(charController.height, targetHeight, 5f * Time.deltaTime);
		float newY = theTransform.position.y + (charController.height - lastHeight) / 2f;
		Vector3 position = theTransform.position;
		position.y = newY;
		theTransform.position = position;
	}
}
