/*
 * Instantiates the enemy prefab at this object's position and rotation every second, starting two
 * seconds after Start.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour {
	
	public GameObject enemy;
	
	// Use this for initialization
	void Start () {
		InvokeRepeating("Spawn", 2, 1);
	}
	
	private void Spawn() {
		Object.Instantiate(enemy, transform.position, transform.rotation);
	}
}
