/*
 * Spawns a random ObjectSpawn prefab at a random point within SpawnAreaSize of this object, placed
 * where a downward raycast hits, plus an optional particle effect that is destroyed after 3
 * seconds. With AutoSpawn on, Update counts the objects tagged tagTeam. It spawns when fewer than
 * SpawnedMax exist and TimeSpawn seconds have passed since the last spawn. Spawn does nothing
 * while Enabled is false.
 */
using UnityEngine;
 
public class Spawner : MonoBehaviour
{
 public GameObject[] ObjectSpawn;//prefab
 public GameObject ParticleSpawn;
 public int SpawnedMax;
 public int SpawnAreaSize;
 public Terrain TerrainObj;
 public float timetemp;
 public bool AutoSpawn;
 public string tagTeam;
 public float TimeSpawn = 3f;
 public bool Enabled=true;
 // Use this for initialization
 public void Start ()
 {
  // Hides the spawner's own mesh during play.
  if (renderer)
  {
   renderer.enabled = false;
  }
  if (FindObjectOfType(typeof(Terrain)))
  {
   TerrainObj = (Terrain)FindObjectOfType(typeof(Terrain));
  }
  // The first automatic spawn waits TimeSpawn seconds after Start.
  timetemp = Time.time;
 }
 
 public void Reset()
 {
 }
 
 // Update is called once per frame
 public void Update()
 {
  if (AutoSpawn)
  {
   GameObject[] respawn = GameObject.FindGameObjectsWithTag(tagTeam);
   Debug.Log(respawn.Length+"_"+SpawnedMax);
   // With TimeSpawn 3 and a last spawn at 10s, the next spawn happens once Time.time passes 13.
   if (respawn.Length < SpawnedMax && Time.time > timetemp+TimeSpawn)
   {
    timetemp=Time.time;
    Spawn();
    Debug.Log("Spawn");
   }
  }
 }
 
 public void Spawn()
 {
  if (Enabled)
  {
   int i=Random.Range(0,ObjectSpawn.Length);
   // The ray starts at the spawner's own height, so ground above it is missed.
   RaycastHit hit = PositionOnTerrain(this.transform.position + new Vector3(Random.Range(-SpawnAreaSize,SpawnAreaSize),0,Random.Range(-SpawnAreaSize,SpawnAreaSize)));
   if (ObjectSpawn[i])
   {
    Instantiate(ObjectSpawn[i],hit.point, Quaternion.identity);
   }
   if (ParticleSpawn)
   {
    GameObject Particle=(GameObject)Instantiate(ParticleSpawn, hit.point, Quaternion.identity);
    // Points the effect along the hit surface normal.
    Particle.transform.forward=hit.normal;
    Destroy(Particle,3);
   }
  }
 }

 public RaycastHit PositionOnTerrain (Vector3 position)
 {
  
  RaycastHit returnHit = new RaycastHit();
  returnHit.point=position;
  // Without a terrain, the raycast is skipped and the unsnapped point is returned.
  if (TerrainObj)
  {
   RaycastHit hit;
   if (Physics.Raycast(position ,-Vector3.up,out hit ))
   {
    returnHit = hit;
   }
  }
  return returnHit;
 }
}
