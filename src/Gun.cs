using UnityEngine;

/// <summary>
/// The player's gun: each Shoot fires a copy of the bullet prefab from shootPostion, pushed along
/// the gun's facing, the way the bots fire in AIalien.
/// </summary>
public class Gun : MonoBehaviour {
	public GameObject shootPostion;
	public GameObject bullet;
	public float ForceShoot;

	public void Shoot(){
		GameObject bulleGO = Instantiate(bullet,shootPostion.transform.position,transform.rotation) as GameObject;
		bulleGO.rigidbody.AddForce(transform.forward *ForceShoot);
	}
}
