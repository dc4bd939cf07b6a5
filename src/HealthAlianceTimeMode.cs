/*
 * When a Bullet-tagged collider enters, subtracts its Damge value from this object's Alliance
 * health, then destroys it.
 */
using UnityEngine;

public class HealthAlianceTimeMode : MonoBehaviour {

	//health bot defence

	void OnTriggerEnter(Collider other) {
		if(other.tag == GameConst.BULLET)
		{
			gameObject.GetComponent<Alliance>().health -= other.gameObject.GetComponent<Damge>().Dam;
			Destroy(other.gameObject);
		}
	}
}
