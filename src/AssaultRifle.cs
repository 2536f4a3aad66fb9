/*
 * Sets up a fully automatic firearm with 36 rounds, 24 damage and bullets at 400 units per second,
 * loading its projectile, muzzle flash, sprites and sound from Resources.
 */
using UnityEngine;

public class AssaultRifle : Firearm {

	public const string prefabName = "AssaultRiflePickup";

	public AssaultRifle(PickupSpawnController spawner = null): base(spawner){
		// Ten shots per second means canFire needs at least 0.1 s since the last shot.
		this.rateOfFire = 10f;
		
		this.healthGain = -10;
		
		this.ammo = 36;

		this.damage = 24f;

		this.autoPickup = true;

		this.bulletSpeed = 400.0f;

		this.weaponType = "Two Hands";

		// Not semi-automatic, so roundLoaded is ignored and holding fire keeps shooting at the
		// rate limit.
		this.semiAutoWeapon = false;

		this.bullet = Resources.Load("Prefabs/Projectiles/RifleProjectile" , typeof(GameObject)) as GameObject;
		
		this.muzzleFlashPrefab = Resources.Load("Prefabs/Projectiles/muzzleFlash02" , typeof(GameObject)) as GameObject;

		this.sprites = Resources.LoadAll<Sprite>("Sprites/Weapons/Rifle");

		this.relativeMuzzlePositionSide = new Vector3(12f, 0f, 1f);
		
		this.relativeMuzzlePositionUp = new Vector3(0f, 13f, 1f);

		this.relativeMuzzlePositionDown = new Vector3(0f, -4f, 1f);

		this.audioClip = Resources.Load("Sound/softShot") as AudioClip;
	}

	public override string PrefabName { get { return prefabName; } }
	
	
}
