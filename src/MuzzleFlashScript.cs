/*
 * Destroys its game object 0.2 seconds after it starts.
 */
using UnityEngine;

public class MuzzleFlashScript : MonoBehaviour {
	float TimeToLive = 0.2f;
	public PlayerController shooter;
    private void Start() {
      Destroy(gameObject, TimeToLive);
    }
 
    private void Update() {
      
    }
}
