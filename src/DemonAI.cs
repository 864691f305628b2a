/*
 * Drives an enemy toward Target each frame while RespawnMenuV2.playerIsDead is false. Within
 * lookAtDistance it turns to face the target; within attackRange it attacks, or else within
 * chaseRange it runs forward through the CharacterController. Attacks send the ApplyDammage and
 * Datik messages to the target, throttled by attackTime. Its own ApplyDammage widens the ranges
 * and raises the speed. Smert and Smerd disable the EnemyLog1 or BossLog component on the same
 * object.
 */
using UnityEngine;

public partial class DemonAI : MonoBehaviour {

	
public GameObject Demon; //GameObject - demon
public GameObject Trigg;
	public float Distance;
	
public Transform Target;	
public float lookAtDistance = 25.0f;
public float chaseRange = 15.0f;
public float attackRange = 1.5f;
public float moveSpeed = 5.0f;
public float Damping = 6.0f;
public int attackRepeatTime = 2;
public int TheDammage = 5;
public float Kar = 5.0f;
private float attackTime ;


public CharacterController controller ;
public float gravity = 20.0f;
private Vector3 moveDirection = Vector3.zero;


public void Start () 
{
	attackTime = Time.time;

}


public void Update ()
{
	if (!RespawnMenuV2.playerIsDead)
		{
				Distance = Vector3.Distance(Target.position, transform.position);
		

				if (Distance < lookAtDistance)
				{
					lookAt();
				}
				// At exactly lookAtDistance neither branch runs, so the idle clip is not
				// restarted.
				if (Distance > lookAtDistance)
				{
					Demon.animation.Play("Take 001");
				}
		
				// Attack is checked before chase, so the demon stops moving once it is inside
				// attackRange.
				if (Distance < attackRange)
				{
					attack();
				}
				else if(Distance < chaseRange)
				{
					chase();
		
				}

         }
		}


public void lookAt ()
{
	// Our AI will rotate to target smoothly : 
        var rotation = Quaternion.LookRotation(Target .position - transform.position); 
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping); 
}

public void  chase ()
{
	Demon.animation.Stop("Take 001");
	Demon.animation.Play("Take 0010");
		// Move forwards
		moveDirection = transform.forward;
		moveDirection *= moveSpeed;



	// moveDirection is rebuilt from forward on each call, so the downward pull is one frame's
	// gravity and does not build up.
	moveDirection.y -= gravity * Time.deltaTime;
   // Move the controller
   controller.Move(moveDirection * Time.deltaTime);
}	


/// <summary>
/// Hits the target at most once per attackRepeatTime seconds: attackTime holds the time of the
/// next allowed attack. The player loses TheDammage health and Kar mana.
/// </summary>
public void attack ()
{
	if (Time.time >= attackTime)
	{
		Target.SendMessage("ApplyDammage", TheDammage);
		Target.SendMessage("Datik", Kar);
		attackTime = Time.time + attackRepeatTime;
	}
}

public void ApplyDammage()
{
	// Each hit adds again, so after two hits chaseRange goes from 15 to 75.
	chaseRange += 30;
	moveSpeed += 2;
	lookAtDistance += 40;
}

public void Smert()
{
	(gameObject.GetComponent(typeof(EnemyLog1)) as MonoBehaviour).enabled = false;
}

public void Smerd()
{
	(gameObject.GetComponent(typeof(BossLog)) as MonoBehaviour).enabled = false;
}
}
