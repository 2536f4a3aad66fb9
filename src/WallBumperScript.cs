using UnityEngine;

/// <summary>
/// One of the player's wall bumpers; index 0 is on its left and 1 on its right, in local space.
/// </summary>
public class WallBumperScript : MonoBehaviour {

	public int index;

	PlayerController player;

	void Awake () {
		player = transform.root.GetComponent<PlayerController>();
	}

	private void OnTriggerEnter2D(Collider2D other) {
		if(other.transform.root != transform.root)
			player.BumperContact(index, true);
	}

	private void OnTriggerExit2D(Collider2D other) {
		if(other.transform.root != transform.root)
			player.BumperContact(index, false);
	}
}
