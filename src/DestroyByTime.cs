using UnityEngine;

public class DestroyByTime : MonoBehaviour {
	public float time;

	// Use this for initialization
	void Start () {
		// Removes the whole object time seconds after it first becomes active.
		Destroy (gameObject, time);
	}
}
