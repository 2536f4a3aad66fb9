/*
 * When a player-layer collider touches this pickup and its item auto-picks-up, the item is handed
 * over through PickedUpBy and the pickup object is destroyed. A weapon is taken only if the player
 * holds none, and first copies this pickup's animator controller onto the player's weapon
 * animator. A battery is taken whenever it auto-picks-up.
 */
using UnityEngine;

public class PickupScript : MonoBehaviour {
    
    public  PickupItem item;

	private void OnTriggerEnter2D(Collider2D collider) {
	    if(collider.gameObject.layer == LayerMask.NameToLayer("Players")) {
		    PlayerController controller = collider.gameObject.GetComponent<PlayerController>();
		    if(item.autoPickup) {
				// IsSubclassOf is false for the Weapon type itself, so only derived weapon types
				// pass this test.
				if(item.GetType().IsSubclassOf(typeof(Weapon)) && controller.currentWeapon == null) {
					if(GetComponent<Animator>() != null) { //Spawned weapons have the player animator
						WeaponController wepController = controller.transform.GetComponentInChildren<WeaponController>();
						wepController.anim.runtimeAnimatorController = gameObject.GetComponent<Animator>().runtimeAnimatorController;
					}
					item.PickedUpBy(controller);
					Destroy(this.gameObject);
				}
				if(item is Battery) 
				{
					item.PickedUpBy(controller);
					Destroy(this.gameObject);
				}
			}
		}
	}
	private void OnTriggerStay2D(Collider2D collider) {
	}
	
	private void OnCollisionEnter2D (Collision2D coll)
	{
	}
}
