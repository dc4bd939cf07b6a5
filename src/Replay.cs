/*
 * On click, restores normal time scale and reloads the current level.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

	void OnClick () {
		Time.timeScale =1;
		Application.LoadLevel(Application.loadedLevel);
	}
	

}
