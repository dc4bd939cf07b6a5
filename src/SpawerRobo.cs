/*
 * Spawns a random Enemy prefab every timeSpawn seconds, for as long as this object lives. Each
 * spawn point is a random offset within radiun of this object, lifted to one unit above what a
 * downward raycast hits. The ray starts 100 units above the point.
 */
using UnityEngine;
using System.Collections;

public class SpawerRobo : MonoBehaviour {
	public GameObject[] Enemy;
	public int enemyCount;
	public int radiun;
	public float timeSpawn = 3f;
	// Use this for initialization
	void Start () {
		StartCoroutine(SpawnEnemies());
	}

	/// <summary>
	/// Runs for the life of this object, spawning one random prefab every timeSpawn seconds.
	/// </summary>
	public IEnumerator SpawnEnemies(){
		while(true){
			// Random.Range with ints excludes the upper bound, so with radiun 5 the offsets run
			// from -5 to 4.
			Instantiate(Enemy[Random.Range(0,Enemy.Length)], TerrainFloor(this.transform.position + new Vector3(Random.Range(-radiun,radiun),0,Random.Range(-radiun,radiun))),Quaternion.identity);
			yield return new WaitForSeconds(timeSpawn);
		}
	}
	public Vector3 TerrainFloor(Vector3 position)
	{
		RaycastHit hit = PositionOnTerrain(position+ Vector3.up*100);
		// If nothing was hit, hit.point is the raised start point, so the height ends up 101 units
		// above the input.
		return new Vector3(position.x, hit.point.y+1, position.z);
	}
	
	public RaycastHit PositionOnTerrain (Vector3 position)
	{ 
		RaycastHit returnHit = new RaycastHit();
		returnHit.point=position;
		// The Terrain lookup only gates the raycast, which can hit any collider.
		if (FindObjectOfType(typeof(Terrain))){
			Terrain t  = (Terrain)FindObjectOfType(typeof(Terrain));
			if(t){
				RaycastHit hit;
				if (Physics.Raycast(position ,-Vector3.up,out hit )){
					returnHit = hit;
				}
			}
			else{
				Debug.Log("No Terrain");
			} 
		}
		return returnHit;
	}
}
