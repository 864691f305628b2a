using UnityEngine;

/// <summary>
/// The respawn menu on the player's object. PlayerStatsV2.Dead sets the player-dead flag, which
/// DemonAI reads; while it is set, a Respawn button clears it and restores health and mana.
/// </summary>
public class RespawnMenuV2 : MonoBehaviour
{
	public static bool playerIsDead = false;

	public virtual void OnGUI()
	{
		if (playerIsDead && GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 15, 100, 30), "Respawn"))
		{
			playerIsDead = false;
			SendMessage("RespawnStats");
			SendMessage("RespawnBar");
		}
	}
}
