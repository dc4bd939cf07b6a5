/*
 * When clicked, calls Shoot on the Gun component of the assigned object, if it has one.
 */
using UnityEngine;

public class ShootTouch : MonoBehaviour {
	public GameObject Guns;

	void OnClick() {
		if (Guns.gameObject.GetComponent<Gun>()){
			Guns.gameObject.GetComponent<Gun>().Shoot();
		}
	}
}
