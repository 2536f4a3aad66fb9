/*
 * Reads one player's fire and drop buttons each frame and passes them to the held weapon. Holding
 * fire calls Fire every frame, while the weapon's own checks decide whether a shot happens.
 * Releasing fire calls UnFire, and with no weapon held, fire triggers the player's knock-out
 * action instead. Button names depend on the player number found on the root object.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {

	public Rigidbody2D bullet;
	public float speed = 20f;			// The speed that the projectiles will fly at.

	PlayerController playerCtrl;
	public Animator anim;

	string fireButton;
	string dropButton;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		playerCtrl = transform.root.GetComponent<PlayerController>();

		// For player number 1 these become "P1Fire" and "P1Drop".
		fireButton = "P" + playerCtrl.playerNo + "Fire";
		dropButton = "P" + playerCtrl.playerNo + "Drop";
	}
	
	// Update is called once per frame
	void Update () {
		// The "Shoot" animation triggers are set on every frame the button is held, even when the
		// weapon's rate limit blocks the shot.
		if (!playerCtrl.isDead && CustomInput.GetButton(fireButton) ) 
		{
			if(playerCtrl.currentWeapon != null)
			{
				playerCtrl.currentWeapon.Fire();
				playerCtrl.anim.SetTrigger("Shoot");
				anim.SetTrigger("Shoot");

				// The warning shows right after a shot leaves exactly 2 rounds.
				if(playerCtrl.currentWeapon is Firearm && (playerCtrl.currentWeapon as Firearm).ammo == 2)
				{
					playerCtrl.infoText.GetComponent<TextMesh>().text = "Low ammo";
					playerCtrl.infoTextUpdated = GameStatistics.time;
				}
			}
			else
			{
				playerCtrl.KnockGunOut();
				playerCtrl.magPushFor(0.4f);
			}			
		}
		
		// On button release, UnFire re-arms semi-automatic firearms for their next shot.
		if(!playerCtrl.isDead && CustomInput.GetButtonUp(fireButton))
		{
			if(playerCtrl.currentWeapon != null)
			{
				playerCtrl.currentWeapon.UnFire();
			}
		}

		// Dropping is ignored while Time.timeScale is zero.
		if(!playerCtrl.isDead && CustomInput.GetButtonDown(dropButton) && Time.timeScale > 0 
			&& playerCtrl.currentWeapon != null) {
			playerCtrl.DiscardWeapon();
		}
	}
}
