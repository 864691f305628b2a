/*
 * Saves the player transform's position to PlayerPrefs when K is released and restores it in
 * Start. The first K release sets saved to 1, which blocks further saves until loadstuff clears it
 * again.
 */
using UnityEngine;

[System.Serializable]
public class Save : MonoBehaviour {
	private float PlayerX;

	private float PlayerY;

	private float PlayerZ;

	public GameObject Player;

	public Transform PlayerPosition;

	public int saved = 0;

	public virtual void Start () {
		// PlayerPrefs.GetFloat returns 0 for missing keys, so only a saved position is loaded;
		// without one the player stays where the scene put him.
		if (PlayerPrefs.HasKey("PlayerX")) loadstuff();
	}

	public virtual void Update () {
		PlayerX = PlayerPosition.transform.position.x;
		PlayerY = PlayerPosition.transform.position.y;
		PlayerZ = PlayerPosition.transform.position.z;
		// GetKeyUp is true only on the frame K is released, so holding the key does not repeat the
		// save.
		if (Input.GetKeyUp(KeyCode.K) && saved == 0) {
			saved = 1;
			savestuff();
		}
	}

	public virtual void savestuff () {
		// The keys PlayerX, PlayerY and PlayerZ must match those read in loadstuff and checked in
		// Start.
		PlayerPrefs.SetFloat("PlayerX", PlayerPosition.transform.position.x);
		PlayerPrefs.SetFloat("PlayerY", PlayerPosition.transform.position.y);
		PlayerPrefs.SetFloat("PlayerZ", PlayerPosition.transform.position.z);
	}

	/// <summary>
	/// Each axis is written back separately while keeping the other two from the current position,
	/// so after the three steps the transform holds the full saved position.
	/// </summary>
	public virtual void loadstuff () {
		saved = 0;
		float tempPosX = PlayerPrefs.GetFloat("PlayerX");
		PlayerPosition.transform.position = new Vector3(tempPosX, PlayerPosition.transform.position.y, PlayerPosition.transform.position.z);
		float tempPosY = PlayerPrefs.GetFloat("PlayerY");
		PlayerPosition.transform.position = new Vector3(PlayerPosition.transform.position.x, tempPosY, PlayerPosition.transform.position.z);
		float tempPosZ = PlayerPrefs.GetFloat("PlayerZ");
		PlayerPosition.transform.position = new Vector3(PlayerPosition.transform.position.x, PlayerPosition.transform.position.y, tempPosZ);
	}

	public virtual void Main () {}
}
