/*
 * Melee weapon base whose Fire spawns a slash object instead of a bullet and uses no ammo. Fire
 * first checks the shared rate limit in canFire, then records the time and builds the slash
 * through createSwordSlash. Next it mirrors the slash for the left direction and plays the
 * weapon's clip. The slash's position is a local offset on the weapon object, turned into a world
 * position. Subclasses fill in the prefab, offsets, damage and clip.
 */
using UnityEngine;

public abstract class ColdWeapon : Weapon {

	public GameObject slashPrefab;
	
	public Vector3 relativeSlashPositionSide;
	
	public Vector3 relativeSlashPositionUp;
	
	public Vector3 relativeSlashPositionDown;

	public ColdWeapon(PickupSpawnController spawner): base(spawner){}

	public override void Fire()
	{
		float currentTime = Time.time;
		if(canFire())
		{
			lastFireTime = currentTime;
			
			// createSwordSlash also hands the slash script its shooter and damage, so the slash is
			// fully set up before it is mirrored.
			GameObject slash = createSwordSlash(playerController.fireDirection);
			
			switch ( playerController.fireDirection )
			{
				case PlayerController.FireDirection.UP:				
					break;
				case PlayerController.FireDirection.DOWN:
					break;
				// LEFT and RIGHT share the side offset and zero rotation, so only LEFT negates
				// localScale.x to mirror the slash horizontally.
				case PlayerController.FireDirection.LEFT:
					Vector3 v = slash.transform.localScale;
					v.x *= -1.0f;
					slash.transform.localScale = v;
					break;
				case PlayerController.FireDirection.RIGHT:
					break;
			}
            // Uses the player's own AudioSource and replaces its clip on every swing.
            AudioSource source = playerController.gameObject.GetComponent<AudioSource>();
            source.clip = audioClip;
            source.Play();
		}
	}

	/// <summary>
	/// Melee weapons have no round to reload, so releasing the button has no effect here.
	/// </summary>
	public override void UnFire()
	{
	
	}

	public GameObject createSwordSlash(PlayerController.FireDirection FireDir)
	{
		GameObject result = null;
		if (FireDir == PlayerController.FireDirection.LEFT ||
		    FireDir == PlayerController.FireDirection.RIGHT) {

			// TransformPoint turns the local side offset into a world position relative to the
			// weapon object. UP and DOWN use their own offsets, rotated by +90 and -90 degrees.
			result = Instantiate(slashPrefab,
			                     weaponController.gameObject.transform.TransformPoint (relativeSlashPositionSide),
			                     Quaternion.Euler (new Vector3 (0, 0, 0))) as GameObject;
		}
		if (FireDir == PlayerController.FireDirection.UP) {

			result = Instantiate(slashPrefab,
			                     weaponController.gameObject.transform.TransformPoint (relativeSlashPositionUp),
			                     Quaternion.Euler (new Vector3 (0, 0, 90f))) as GameObject;
		}
		if (FireDir == PlayerController.FireDirection.DOWN) {

			result = Instantiate(slashPrefab,
			                     weaponController.gameObject.transform.TransformPoint (relativeSlashPositionDown),
			                     Quaternion.Euler (new Vector3 (0, 0, -90f))) as GameObject;
		}
		
		// The shooter and damage are copied onto the slash so that its script can apply the
		// weapon's damage and credit the player.
		SwordSlashScript slashScript = result.gameObject.GetComponent<SwordSlashScript>();
		slashScript.shooter = playerController;
		slashScript.damage = damage;
		
		return result;
	}

}
