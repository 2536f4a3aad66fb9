/*
 * Ammo-based weapon base that fires one projectile per allowed shot. Fire checks canFire, which
 * combines remaining ammo, the rate limit from Weapon and, for semi-automatic guns, whether the
 * trigger was released since the last shot. It then spends a round and clears roundLoaded. Next it
 * spawns the bullet and the muzzle flash at the offset for the current direction and gives the
 * bullet its velocity. When the ammo reaches zero, the player drops the weapon. UnFire, called on
 * button release, reloads the round for semi-automatic weapons.
 */
using UnityEngine;

public abstract class Firearm : Weapon {


	public int ammo;			// The amount of ammo in the gun.
	/// <summary>
	/// When true, each shot clears roundLoaded and only UnFire sets it again, giving one shot per
	/// button press.
	/// </summary>
	public bool semiAutoWeapon;
	public float bulletSpeed;
	public bool roundLoaded = true;
	public GameObject bullet;			// Prefab of the bullet.
	
	public GameObject muzzleFlashPrefab;		// Prefab of the muzzle flash.

	public Vector3 relativeMuzzlePositionSide;
	
	public Vector3 relativeMuzzlePositionUp;

	public Vector3 relativeMuzzlePositionDown;

	public Firearm(PickupSpawnController spawner): base(spawner){}
	
	/// <summary>
	/// Example for a semi-automatic pistol with 3 rounds, 0.6 s after its last shot and with the
	/// button still held: ammo is not zero and 0.6 is at least 0.5, but roundLoaded is false, so it
	/// cannot fire.
	/// </summary>
	public override bool canFire()
	{
		// if semi automatic, and cannot fire due to firerate - cannot fire
		// if semi automatic and bullet is already fired - cannot fire
		return (ammo != 0) && base.canFire() && ( !semiAutoWeapon || roundLoaded);
	}

	public override void Fire()
	{
		float currentTime = Time.time;
		
		if(canFire())
		{
			lastFireTime = currentTime;
			// The round is spent before the bullet is built, so the zero-ammo check below sees
			// this shot.
			ammo--;

			// This is cleared on every shot, but it only blocks firing when semiAutoWeapon is set.
			roundLoaded = false;

			GameObject bullet = createBullet(playerController.fireDirection);
			createMuzzleFlash(playerController.fireDirection);
			
			// Speed is applied along the fire direction; with bulletSpeed 400, firing LEFT gives
			// velocity (-400, 0). The rigidbody rotation is set to -90 for UP, 90 for DOWN and 180
			// for RIGHT, while LEFT keeps the rotation from Instantiate.
			switch ( playerController.fireDirection )
			{
				case PlayerController.FireDirection.UP:					
					bullet.rigidbody2D.velocity = new Vector2(0, bulletSpeed);
					bullet.rigidbody2D.rotation = (- 90f);
					break;
				case PlayerController.FireDirection.DOWN:
					bullet.rigidbody2D.velocity = new Vector2(0, -bulletSpeed);
					bullet.rigidbody2D.rotation = 90f;
					break;
				case PlayerController.FireDirection.LEFT:
					bullet.rigidbody2D.velocity = new Vector2(-bulletSpeed, 0);
					break;
				case PlayerController.FireDirection.RIGHT:
					bullet.rigidbody2D.velocity = new Vector2(bulletSpeed, 0);
					bullet.rigidbody2D.rotation = 180f;
					break;
			}
			
			AudioSource source = playerController.gameObject.GetComponent<AudioSource>();
            source.clip = audioClip;
            source.Play();
		}
		// This runs whether or not the shot happened. Once ammo is zero, the player drops the
		// weapon and the scene item count goes down by one.
		if(ammo == 0)
		{
			playerController.DropWeapon();
			MasterPickupSpawnController.itemsInScene--;
		}
	}
	/// <summary>
	/// Called when the fire button is released, this re-arms a semi-automatic weapon.
	/// </summary>
	public override void UnFire()
	{
		roundLoaded = true;
	}

	/// <summary>
	/// The spawn rotation is 0 for the sides, 90 for UP and -90 for DOWN. The muzzle offset is
	/// local to the weapon object and is turned into a world position with TransformPoint.
	/// </summary>
	public GameObject createBullet(PlayerController.FireDirection FireDir)
	{
		GameObject result = null;
		if (FireDir == PlayerController.FireDirection.LEFT ||
		    FireDir == PlayerController.FireDirection.RIGHT) {

			result = Instantiate(bullet,
				                 weaponController.gameObject.transform.TransformPoint (relativeMuzzlePositionSide),
				                 Quaternion.Euler (new Vector3 (0, 0, 0))) as GameObject;
		}
		if (FireDir == PlayerController.FireDirection.UP) {

			result = Instantiate(bullet,
			                     weaponController.gameObject.transform.TransformPoint (relativeMuzzlePositionUp),
			                     Quaternion.Euler (new Vector3 (0, 0, 90f))) as GameObject;
		}
		if (FireDir == PlayerController.FireDirection.DOWN) {

			result = Instantiate(bullet,
			                     weaponController.gameObject.transform.TransformPoint (relativeMuzzlePositionDown),
			                     Quaternion.Euler (new Vector3 (0, 0, -90f))) as GameObject;
		}
		
		// The bullet is given the shooter and the weapon's damage before it is returned.
		BulletScript bulletScript = result.gameObject.GetComponent<BulletScript>();
		bulletScript.shooter = playerController;
		bulletScript.damage = damage;
		
		return result;
	}

	public GameObject createMuzzleFlash(PlayerController.FireDirection FireDir)
	{
		GameObject result = null;
		if (FireDir == PlayerController.FireDirection.LEFT ||
		    FireDir == PlayerController.FireDirection.RIGHT) {

			result = Instantiate(muzzleFlashPrefab,
			                     weaponController.gameObject.transform.TransformPoint (relativeMuzzlePositionSide),
			                     Quaternion.Euler (new Vector3 (0, 0, 0))) as GameObject;
		}
		// The flash rotations are the reverse of the bullet's spawn rotations: -90 for UP and 90
		// for DOWN.
		if (FireDir == PlayerController.FireDirection.UP) {

			result = Instantiate(muzzleFlashPrefab,
			                     weaponController.gameObject.transform.TransformPoint (relativeMuzzlePositionUp),
			                     Quaternion.Euler (new Vector3 (0, 0, -90f))) as GameObject;
		}
		if (FireDir == PlayerController.FireDirection.DOWN) {

			result = Instantiate(muzzleFlashPrefab,
			                     weaponController.gameObject.transform.TransformPoint (relativeMuzzlePositionDown),
			                     Quaternion.Euler (new Vector3 (0, 0, 90f))) as GameObject;
		}

		MuzzleFlashScript muzzleFlashScript = result.gameObject.GetComponent<MuzzleFlashScript>();
		muzzleFlashScript.shooter = playerController;
		
		return result;
	}


}
