/*
 * Subtracts the Damge value of any Bullet or BulletPlayer collider that enters from this object's
 * Alliance health, then destroys the bullet.
 */
using UnityEngine;

public class HealthAlliance : MonoBehaviour {

	//health bot defence
	void OnTriggerEnter(Collider other) {
		if(other.tag == GameConst.BULLET)
		{
			gameObject.GetComponent<Alliance>().health -= other.gameObject.GetComponent<Damge>().Dam;
			Destroy(other.gameObject);
		}
		if(other.tag == "BulletPlayer")
		{
			gameObject.GetComponent<Alliance>().health -= other.gameObject.GetComponent<Damge>().Dam;
			Destroy(other.gameObject);
		}
	}
}
