/*
 * Sets up a semi-automatic one-handed firearm with 15 rounds, 40 damage and bullets at 400 units
 * per second, loading its projectile, flash, sprites and shot sound from Resources.
 */
using UnityEngine;

public class Pistol : Firearm {

	public const string prefabName = "PistolPickup";

	public Pistol(PickupSpawnController spawner = null): base(spawner){
		// Two shots per second means at least 0.5 s between shots, even with fast button presses.
		this.rateOfFire = 2f;

		this.healthGain = -0.5f;
		
		this.ammo = 15;

		this.damage = 40f;

		this.autoPickup = true;

		this.bulletSpeed = 400.0f;

		this.weaponType = "One Hand";

		// Semi-automatic, so each shot needs a release of the fire button (UnFire) before the next
		// one.
		this.semiAutoWeapon = true;

		this.bullet = Resources.Load("Prefabs/Projectiles/PistolProjectile" , typeof(GameObject)) as GameObject;

		this.muzzleFlashPrefab = Resources.Load("Prefabs/Projectiles/muzzleFlash04" , typeof(GameObject)) as GameObject;

		this.sprites = Resources.LoadAll<Sprite>("Sprites/Weapons/Pistol");

		this.relativeMuzzlePositionSide = new Vector3(11f, 0f, 1f);
		
		this.relativeMuzzlePositionUp = new Vector3(0f, 8f, 1f);

		this.relativeMuzzlePositionDown = new Vector3(0f, -4f, 1f);

		this.audioClip = Resources.Load("Sound/PistolShot") as AudioClip;

	}

	public override string PrefabName { get { return prefabName; } }
}
