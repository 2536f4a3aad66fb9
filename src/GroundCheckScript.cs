using UnityEngine;

/// <summary>
/// The player's ground check: counts what its trigger touches, other than the player itself.
/// </summary>
public class GroundCheckScript : MonoBehaviour {

	PlayerController player;

	void Awake () {
		player = transform.root.GetComponent<PlayerController>();
	}

	private void OnTriggerEnter2D(Collider2D other) {
		if(other.transform.root != transform.root) {
			player.groundedCounter++;
			player.grounded = player.groundedCounter > 0;
		}
	}

	private void OnTriggerExit2D(Collider2D other) {
		if(other.transform.root != transform.root) {
			player.groundedCounter--;
			player.grounded = player.groundedCounter > 0;
		}
	}
}
