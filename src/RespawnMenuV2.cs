using UnityEngine;

/// <summary>
/// Holds the player-dead flag that PlayerStatsV2.Dead sets and DemonAI reads.
/// </summary>
public class RespawnMenuV2 : MonoBehaviour
{
	public static bool playerIsDead = false;
}
