/*
 * Spawns player number playerNo at this point when that player is active, tints it by number,
 * plays a sound and effect, and shows the remaining lives when three or fewer are left. A static
 * list registers each spawner in Awake and is cleared first when four are already registered. Each
 * spawner spawns its player at once in Awake, and PlayerController later reuses idle spawners for
 * respawns by setting playerNo and invoking Spawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerSpawnScript : MonoBehaviour {

	public int playerNo;

	public static List<PlayerSpawnScript> spawners = new List<PlayerSpawnScript>();
	
	
	
	GameObject spawnEffectPrefab;
	
    AudioClip spawnAudioClip;

	// Use this for initialization
	void Start () {
		
	}
	
	void Awake() {
		if(spawners.Count >= 4) {
			spawners.Clear();
		}
		spawners.Add(this);
		Spawn ();
	}
	
	
	
	public void Spawn() {
		spawnEffectPrefab = Resources.Load("Prefabs/Projectiles/spawnEffectPlayer", typeof(GameObject)) as GameObject;
		spawnAudioClip = Resources.Load("Sound/spawn") as AudioClip;
		// playerNo is 1-based while activePlayers is 0-based, so player 1 reads index 0.
		if(Options.activePlayers[playerNo - 1] == true) {
			GameObject player = Instantiate(Resources.Load("prefabs/Player") as GameObject, transform.position, transform.rotation) as GameObject;
			player.AddComponent<AudioSource>();
			PlayerController controller = player.GetComponent<PlayerController>();
			// playerNo and the spawner are assigned right after Instantiate, before the new
			// player's Start builds its input names.
			controller.playerNo = playerNo;
			controller.spawner = this;
			switch(playerNo) {
				case(1): controller.playerColor = Color.red; break;
				case(2): controller.playerColor = Color.green; break;
				case(3): controller.playerColor = Color.blue; break;
				case(4): controller.playerColor = Color.yellow; break;
			}
			AudioSource audio = gameObject.GetComponent<AudioSource>();
			audio.clip = spawnAudioClip;
			audio.Play();
			createSpawnEffect(player.transform.position);
			
			int lives = GameStatistics.getRemainingLivesForPlayer(playerNo - 1);
			// For example, 1 life shows "1 remaining life" and 3 lives show "3 remaining lives"; 0
			// or more than 3 lives show nothing.
			if(lives <= 3 && lives > 0) {
				string livesText = " remaining ";
				if(lives == 1) {
					livesText += "life";
				}else{
					livesText += "lives";
				}
				PlayerController script = player.GetComponent<PlayerController>();
				script.infoText.GetComponent<TextMesh>().text = lives + livesText;
				script.infoTextUpdated = GameStatistics.time;
			}
		}
	}
	
	public GameObject createSpawnEffect(Vector3 position){
		return Instantiate(spawnEffectPrefab, position, Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	}
}
