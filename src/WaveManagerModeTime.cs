/*
 * Spawns time-mode waves with no cap: every TimeSpawn seconds while spawnenable is set, each
 * spawner cached in Start spawns one enemy. TimeGameMode clears spawnenable to stop it.
 */
using UnityEngine;

public class WaveManagerModeTime : MonoBehaviour {

		public GameObject[] SpawnerList;
		public Spawner[] spawner;
		public float timetemp;
		public bool spawnenable  ;
		public float TimeSpawn = 3;
		// Use this for initialization
		public void Start () {
			timetemp = Time.time;
			spawnenable = true;
			spawner = new Spawner[SpawnerList.Length];
			for(int i =0;i <SpawnerList.Length; i++)
			{
				spawner[i]= SpawnerList[i].gameObject.GetComponent<Spawner>();
			}
		}
		// Update is called once per frame
		public void Update () {
			if(spawnenable)
			{
				bool spawn = false;
				// Resetting timetemp to the current time on each wave makes the interval run from
				// the last wave, for example waves near 3, 6 and 9 seconds with the default.
				if(Time.time> timetemp+TimeSpawn)
				{
					spawn = true;
					timetemp = Time.time;
				}
				if(spawn)
				for(int i =0;i <SpawnerList.Length; i++)
				{
					
						spawner[i].Spawn();
					
				}
			}
			
		}
}
