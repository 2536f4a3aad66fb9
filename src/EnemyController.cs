using UnityEngine;

public class EnemyController : MonoBehaviour {

	public void Kill() {
		Destroy(gameObject);
	}
}
