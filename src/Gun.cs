using UnityEngine;

/// <summary>
/// The player's gun: each Shoot fires a copy of the bullet prefab from shootPosition, pushed along
/// the gun's facing, the way the bots fire in AIalien.
/// </summary>
public class Gun : MonoBehaviour {
	public GameObject shootPosition;
	public GameObject bullet;
	public float ForceShoot;

	public void Shoot(){
		GameObject bulletGO = Instantiate(bullet,shootPosition.transform.position,transform.rotation) as GameObject;
		bulletGO.rigidbody.AddForce(transform.forward *ForceShoot);
	}
}
