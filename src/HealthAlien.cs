/*
 * Applies bullet hits to this object's AIalien health on trigger contact and destroys the bullet.
 * Player bullets also award score unless the object is an ally.
 */
using UnityEngine;

public class HealthAlien : MonoBehaviour {

	public bool isAlliance =false;
	public int score = 100;

	void OnTriggerEnter(Collider other) {
		if(other.tag == GameConst.BULLET)
		{ 
			gameObject.GetComponent<AIalien>().health -= other.gameObject.GetComponent<Damge>().Dam;
			Destroy(other.gameObject);
		}
		// Score is added per player hit, not per kill, and goes to the Score component on the
		// "Score"-tagged object.
		if(other.tag == "BulletPlayer" && isAlliance==false)
		{
			gameObject.GetComponent<AIalien>().health -= other.gameObject.GetComponent<Damge>().Dam;
			GameObject.FindGameObjectWithTag("Score").GetComponent<Score>().AddScore(score);
			Destroy(other.gameObject);
		}
	}
}
