/*
 * A sword slash trigger that lives half a second and deals damage at most once. The first enemy it
 * touches is killed, or the first player other than the shooter is hurt, with the shooter's number
 * credited and an impact sound played. Objects tagged Bulletproof are ignored.
 */
using UnityEngine;

public class SwordSlashScript : MonoBehaviour {
	
	public PlayerController shooter;
	private float TimeToLive = 0.5f;
	public float damage;
	private bool doneDamage = false;

    AudioClip playerImpactSound;
	
	private void OnTriggerEnter2D(Collider2D other) {		
		if(!doneDamage) {
			if(other.gameObject.tag == "Bulletproof") { return; }
			
			if(other.gameObject.layer == LayerMask.NameToLayer("Enemies")) {
				other.gameObject.GetComponent<EnemyController>().Kill();
				doneDamage = true;
			} else if(other.gameObject.layer == LayerMask.NameToLayer("Players")) {
				// Players are compared by playerNo, so the wielder's own body is never hurt by the
				// slash.
				if(other.gameObject.GetComponent<PlayerController>().playerNo != shooter.playerNo) {
					other.gameObject.GetComponent<PlayerController>().Hurt(damage, shooter.playerNo);
					doneDamage = true;
                    AudioSource audio = gameObject.GetComponent<AudioSource>();
                    audio.clip = playerImpactSound;
                    audio.Play();
				}
				
			}
		}
	}
	// Use this for initialization
	void Start () {
        playerImpactSound = Resources.Load("Sound/hurt02") as AudioClip;
		Object.Destroy(gameObject, TimeToLive);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
