/*
 * Shared base for held weapons. The constructor registers each instance in the scene's weapon
 * list, and Destroy removes it. canFire applies the rate limit from rateOfFire and lastFireTime.
 * PickedUpBy must run before Fire or SetColor, because it sets the player and weapon controller
 * they depend on.
 */
using UnityEngine;

public abstract class Weapon : PickupItem{

	public string weaponType = string.Empty;
	public float rateOfFire;			// The number of shots per second.

	public float damage;				// The damage inflicted by each bullet.

	/// <summary>
	/// Weapon subclasses set this, but no code here reads it.
	/// </summary>
	public float healthGain;
	public AudioClip audioClip;


	protected Sprite[] sprites;

	protected float lastFireTime;
	protected PlayerController playerController;
	protected WeaponController weaponController;
   

	public Weapon(PickupSpawnController spawner): base(spawner){

		MasterPickupSpawnController.weaponsInScene.Add(this);
	}


	public virtual bool canFire(){
		// The minimum gap is 1 / rateOfFire; with rateOfFire 2, firing is allowed once 0.5 s or
		// more have passed. lastFireTime starts at 0, so the first shot can happen once game time
		// reaches that gap.
		return Time.time - lastFireTime >= 1f / rateOfFire;
	}
	
	public override void PickedUpBy (PlayerController ctrlr)
	{
		this.pickedUp();
		// When the player already holds a weapon, the scene item count drops by one before this
		// weapon replaces it.
		if(ctrlr.currentWeapon != null)
		{
			MasterPickupSpawnController.itemsInScene--;
		}
		ctrlr.currentWeapon = this;
		
		// playerController must be set before the WeaponController lookup below, which searches
		// its children.
		this.playerController = ctrlr;

		this.weaponController = playerController.transform.GetComponentInChildren<WeaponController>();

		playerController.pickUpWeapon(weaponType);

		AudioSource source = playerController.gameObject.GetComponent<AudioSource>();
		source.clip = Resources.Load("Sound/reload") as AudioClip;
		source.Play();
	}

	public void SetColor(Color color)
	{
		this.weaponController.gameObject.GetComponent<SpriteRenderer>().color = color;
	}

	public abstract void Fire();
	public abstract void UnFire();

	/// <summary>
	/// This only unregisters the weapon from the scene list; it does not touch any game object.
	/// </summary>
	public void Destroy()
	{
		MasterPickupSpawnController.weaponsInScene.Remove(this);
	}
}
