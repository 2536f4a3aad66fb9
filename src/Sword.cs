/*
 * Sets up a melee weapon with 56 damage and no ammo, loading its slash prefab, sprites and swing
 * sound.
 */
using UnityEngine;

public class Sword : ColdWeapon {
	
	public const string prefabName = "SwordPickup";

	public Sword(PickupSpawnController spawner = null): base(spawner){
		// 1.5 per second gives a minimum gap of about 0.67 s between slashes.
		this.rateOfFire = 1.5f;
		
		this.healthGain = 0;
		
		this.damage = 56f;
		
		this.autoPickup = true;
		
		this.weaponType = "Sword";

		this.slashPrefab = Resources.Load("Prefabs/Projectiles/SwordProjectile" , typeof(GameObject)) as GameObject;
		
		this.sprites = Resources.LoadAll<Sprite>("Sprites/Weapons/Sword");
		
		// Slashes appear 16 units out from the weapon object, to the side, above or below.
		this.relativeSlashPositionSide = new Vector3(16f, 0f, 1f);
		
		this.relativeSlashPositionUp = new Vector3(0f, 16f, 1f);
		
		this.relativeSlashPositionDown = new Vector3(0f, -16f, 1f);

		this.audioClip = Resources.Load("Sound/Woosh_Sample") as AudioClip;
	}

	public override string PrefabName { get { return prefabName; } }

}
