// Stand-ins for the player controller scripts from outside the project that the game switches
// (CharacterMotor, FPSWalkerEnhanced, Shake2): only the members the game calls; they move nothing.
using System;
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public CharacterMotorMovement movement = new CharacterMotorMovement();
}

[Serializable]
public class CharacterMotorMovement
{
    public float maxForwardSpeed = 10;
}

public class FPSWalkerEnhanced : MonoBehaviour { }

public class Shake2 : MonoBehaviour { }
