/*
 * Moves a given pickup onto this spawner with a random rotation, then shows a spawn effect and
 * plays a sound through this object's AudioSource. Start must run first, because it loads the
 * effect prefab and the clip from Resources. Sleeping is set by Spawn and cleared only in Start.
 */
using UnityEngine;

public class PickupSpawnController : MonoBehaviour {

	public GameObject bullet;
	
	GameObject spawnEffectPrefab;
	
	AudioClip spawnAudioClip;
	
	public bool Sleeping{ get; set; }
	
	// Use this for initialization
	public void Start() {
		Sleeping = false;
		spawnEffectPrefab = Resources.Load("Prefabs/Projectiles/spawnEffectPickup", typeof(GameObject)) as GameObject;
		spawnAudioClip = Resources.Load("Sound/Blop_Sound_Author") as AudioClip;
	}
	
	public void Spawn(GameObject pickup) {
		Sleeping = true;
		pickup.transform.position = transform.position;
		// The integer overload of Random.Range excludes its maximum, so the angle is a whole
		// number from 0 to 359 degrees.
		pickup.transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
		createSpawnEffect(transform.position);
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.clip = spawnAudioClip;
		audio.Play();
	}
	
	public GameObject createSpawnEffect(Vector3 position){
		return Instantiate(spawnEffectPrefab, position, Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	}
}
