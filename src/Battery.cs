using UnityEngine;

/// <summary>
/// Taken on touch: heals the player and frees its spawner.
/// </summary>
public class Battery : PickupItem {

	public const string prefabName = "BatteryPickup";

	public float healthGain = 40f;

	public Battery(PickupSpawnController spawner = null): base(spawner){
		this.autoPickup = true;
	}

	public override string PrefabName { get { return prefabName; } }

	public override void PickedUpBy(PlayerController ctrlr)
	{
		this.pickedUp();
		ctrlr.HealthDelta(healthGain, 0);
		MasterPickupSpawnController.itemsInScene--;
	}
}
