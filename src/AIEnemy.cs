/*
 * Finds the object tagged GameConst.PLAYER once at start, then turns this object toward it every
 * frame with an eased rotation.
 */
using UnityEngine;
public class AIEnemy : MonoBehaviour {

	public GameObject Player;
	
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag(GameConst.PLAYER);
	}
	float Distance(){
		return Vector3.Distance(this.transform.position,Player.transform.position);
	}
	// Update is called once per frame
	 void  Update (){
		Quaternion neededRotation = Quaternion.LookRotation(Player.transform.position - this.transform.position);
		// Slerping by deltaTime covers about a sixtieth of the remaining angle per frame at 60
		// fps, so the turn slows as it closes in.
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, neededRotation, (Time.deltaTime));
	}
}
