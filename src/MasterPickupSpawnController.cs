using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places a random pickup at a free pickup spawner every spawnInterval seconds while fewer than
/// maxItems items are in the scene.
/// </summary>
public class MasterPickupSpawnController : MonoBehaviour {

	public static int itemsInScene;
	public static List<Weapon> weaponsInScene = new List<Weapon>();

	public float spawnInterval = 5f;
	public int maxItems = 4;

	void Awake() {
		itemsInScene = 0;
		weaponsInScene.Clear();
	}

	void Start() {
		InvokeRepeating("SpawnPickup", spawnInterval, spawnInterval);
	}

	private void SpawnPickup() {
		if (itemsInScene >= maxItems)
			return;

		List<PickupSpawnController> freeSpawners = new List<PickupSpawnController>();
		foreach (PickupSpawnController spawner in FindObjectsOfType(typeof(PickupSpawnController))) {
			if (!spawner.Sleeping)
				freeSpawners.Add(spawner);
		}
		if (freeSpawners.Count == 0)
			return;

		PickupSpawnController chosen = freeSpawners[Random.Range(0, freeSpawners.Count)];
		PickupItem item = null;
		switch (Random.Range(0, 4)) {
			case 0: item = new Pistol(chosen); break;
			case 1: item = new AssaultRifle(chosen); break;
			case 2: item = new Sword(chosen); break;
			case 3: item = new Battery(chosen); break;
		}

		GameObject pickup = Instantiate(Resources.Load("Prefabs/Pickups/" + item.PrefabName, typeof(GameObject))) as GameObject;
		pickup.GetComponent<PickupScript>().item = item;
		chosen.Spawn(pickup);
		itemsInScene++;
	}
}
