using UnityEngine;

public class BulletScript : MonoBehaviour {

	public PlayerController shooter;
	public float damage;
	private float TimeToLive = 2f;

	/// <summary>
	/// Bulletproof objects stop the bullet, an enemy is killed and another player hurt; the
	/// shooter's own collider is passed over.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Bulletproof") {
			Destroy(gameObject);
		} else if(other.gameObject.layer == LayerMask.NameToLayer("Enemies")) {
			other.gameObject.GetComponent<EnemyController>().Kill();
			Destroy(gameObject);
		} else if(other.gameObject.layer == LayerMask.NameToLayer("Players")) {
			if(other.gameObject.GetComponent<PlayerController>().playerNo != shooter.playerNo) {
				other.gameObject.GetComponent<PlayerController>().Hurt(damage, shooter.playerNo);
				Destroy(gameObject);
			}
		}
	}

	void Start () {
		// A bullet that hits nothing is gone after TimeToLive seconds.
		Object.Destroy(gameObject, TimeToLive);
	}
}
