 /*
  * Base for collectable items; pickedUp sets the spawner's Sleeping to false, or does nothing
  * without a spawner.
  */
 using UnityEngine;
 
public abstract class PickupItem : Object
{
	public bool autoPickup;
	private PickupSpawnController spawner;

	public PickupItem(PickupSpawnController spawner)
	{
		this.spawner = spawner;
	}

	public virtual string PrefabName
	{
		get
		{
			return "";
		}
	}

	public abstract void PickedUpBy(PlayerController ctrlr);

	protected void pickedUp()
	{
		if (spawner == null) return;
		
		spawner.Sleeping = false;
	}
}
