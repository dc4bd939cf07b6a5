/*
 * Spawns survival-mode waves: every TimeSpawn seconds while spawnenable is set, it calls Spawn on
 * each spawner in order until NumEenemy reaches NumEnemyMax. Start must run first so the spawner
 * array matches SpawnerList index for index.
 */
using UnityEngine;

public class WaveManagerModeSV : MonoBehaviour {

	public GameObject[] SpawnerList;
	public float TimeSpawn = 3;
	public int NumEnemyMax,NumEenemy;
	public Spawner[] spawner;
	public float timetemp;
	public bool spawnenable  ;
	// Use this for initialization
	public void Start () {
		timetemp = Time.time;
		spawnenable = true;
		spawner = new Spawner[SpawnerList.Length];
		for(int i =0;i <SpawnerList.Length; i++)
		{
			spawner[i]= SpawnerList[i].gameObject.GetComponent<Spawner>();
			Debug.Log ("Spawer");
		}
	}
	// Update is called once per frame
	public void Update () {
		
		if(spawnenable)
		{
			bool spawn = false;
				// Time.time is compared with the last wave time, so waves come at most once per
				// TimeSpawn seconds regardless of frame rate.
				if(Time.time> timetemp+TimeSpawn)
				{
					spawn = true;
					timetemp = Time.time;
				}
				if(spawn)
			for(int i =0;i <SpawnerList.Length; i++)
			{
					// The cap is on the total ever spawned; with a maximum of 10 and four
					// spawners, the waves spawn 4, 4 and then 2.
					if(NumEenemy< NumEnemyMax)
						{
							spawner[i].Spawn();
							NumEenemy+=1;
						}
			}
		}
		
	}
}
