/*
 * Yields each frame until level loading ends, then stops the handheld activity indicator and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		while(Application.isLoadingLevel == true)
		{
			yield return null;
		}
		Handheld.StopActivityIndicator();
		Destroy(gameObject);
	}

}
