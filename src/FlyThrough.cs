/*
 * Free-look camera: the mouse axes add up yaw and pitch, with pitch clamped to ±90 degrees. The
 * Vertical and Horizontal axes move the object along its current facing at moveSpeed units per
 * second.
 */
using UnityEngine;

public class FlyThrough: MonoBehaviour
{
	public float lookSpeed = 15;  
	
	public float moveSpeed = 15.0f;
	
	public float rotationX = 0.0f;
	public float rotationY = 0.0f;
	
    public void Update () 
	{
	
	rotationX += Input.GetAxis("Mouse X") * lookSpeed;
	rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
	rotationY =  Mathf.Clamp (rotationY,-90,90);
	
	 // Rotation
	transform. localRotation  = Quaternion.AngleAxis(rotationX, Vector3.up); 
	transform. localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left); 

  	// Position 

	transform. position  +=  transform . forward *  moveSpeed * Input.GetAxis("Vertical") * Time.deltaTime; 
	transform. position  +=  transform . right *  moveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime; 
	
	}
}
