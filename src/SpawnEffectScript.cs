using UnityEngine;

public class SpawnEffectScript : MonoBehaviour {

	public float TimeToLive = 0.5f;
	
	// Use this for initialization
	void Start () {
		// Effect removes itself after TimeToLive seconds.
		Object.Destroy(gameObject, TimeToLive);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
