using UnityEngine;

public class flash : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Re-issued every frame, but the first call already schedules removal 0.05 seconds after
		// the first update.
		Destroy (gameObject,0.05f);
	}
}
