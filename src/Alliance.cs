/*
 * Runs the allied fighter's state machine. Status chooses among death, reload, attack and chase
 * from health, ammo and a randomly picked object with targetTag, and Update dispatches to the
 * matching handler. Attack range is fixed at 20 units. Reloading leaves the agent moving. Dying
 * also reports the loss to the SurvivalMode component on the object tagged "Survival". The
 * Shooting and Reload coroutines share numBullet and the shooting flag across frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Alliance : MonoBehaviour {


	public enum FSM{
		Patrol,
		Chese,
		Attack,
		Dead,
		Reload,
		None
	};
	public FSM currFSM;
	public NavMeshAgent agent;
	public Vector3 targetPosition;
	public GameObject target;
	public string targetTag;
	public Transform Myself;
	public float Speed =3;
	public int timethink;
	public GameObject shootPostion;
	public GameObject bullet;
	public float ForceShoot;
	/// <summary>
	/// Guards the shot cycle so the coroutine started every attacking frame fires at most one
	/// bullet per cycle.
	/// </summary>
	private bool shooting;
	public int health =100;
	public bool isDea = false;
	public float waitForFire = 0.4f;
	public float waitFor = 0.4f;
	public int numBullet =30;
	public int maxnumBullet =30;
	public float waitReload =1f;
	public int dir = 1;

	// Use this for initialization
	void Start () {
		agent = gameObject.GetComponent<NavMeshAgent>();
		numBullet = maxnumBullet;
	}
	
	// Update is called once per frame
	void Update () {
		Status();
		// Once UpdateDead sets isDea, no handler runs again; FSM.None has no case.
		if(isDea==false){
		switch(currFSM){
		case FSM.Attack:
			UpdateAttack();
			break;
		case FSM.Chese:
			UpdateChase();
			break;
		case FSM.Patrol:
			UpdatePatrol();
			break;
		case FSM.Dead:
			UpdateDead();
			break;
		case FSM.Reload:
			UpdateReload();
			break;
		}
		}
	}
	
	void UpdateReload(){
		// A refill coroutine starts every frame while Status reports Reload; the first to finish
		// after waitReload seconds restores numBullet and ends the state.
		StartCoroutine(Reload());
	}
	
	IEnumerator Reload(){
		yield return new WaitForSeconds(waitReload);
		numBullet = maxnumBullet;
	}
	
	void Status(){
		if(health<=0)
		{
			currFSM =FSM.Dead;
			return;
		}
		
		if(numBullet<=0){
			currFSM =FSM.Reload;
			return;
		}
		if(target!=null)
		{
			// A target within 20 units is attacked in place; a farther one is chased.
			if(Distance() <= 20f)
			{
				currFSM =FSM.Attack;
				targetPosition = target.transform.position;
			}
			else if(Distance() > 20f)
			{
				currFSM =FSM.Chese;
				targetPosition = target.transform.position;
			}
			else
				currFSM =FSM.Patrol;
		}
		else{
			// A new target is drawn only after the current one is destroyed; with no tagged
			// objects the state becomes None.
			GameObject[] objs = GameObject.FindGameObjectsWithTag(targetTag);
			if(objs.Length>0)
			{
				target= objs[Random.Range(0,objs.Length)];
				targetPosition = target.transform.position;
			}
			else
			{
				currFSM =FSM.None;
			}
		}
		
	}
	
	void UpdateDead(){
		agent.Stop(true);
		Myself.animation.CrossFade("Death_2");
		// Destruction waits for the death clip plus 0.1 seconds so the animation can play out.
		Destroy(gameObject,Myself.animation["Death_2"].length +0.1f);
		// Runs only once per fighter, because isDea, set next, stops UpdateDead on later frames;
		// each call lowers the survival counter by one.
		GameObject.FindGameObjectWithTag("Survival").GetComponent<SurvivalMode>().GamePlay();
		isDea = true;
	}
	
	void UpdateAttack(){
		agent.Stop(true);
		// Aiming at this object's own height keeps LookAt level.
		targetPosition.y = transform.position.y;
		transform.LookAt(targetPosition);
		StartCoroutine(Shooting());
	}
	
	IEnumerator Shooting()
	{
		if(!shooting&&numBullet>0)
		{	
			numBullet-=1;
			shooting = true;
			Myself.animation.CrossFade("Attack_1");
			// Defaults give a 0.4 second wind-up and a 0.4 second cooldown, so the fastest rate is
			// one bullet per 0.8 seconds.
			yield return new WaitForSeconds(waitForFire);
			Vector3 direction = transform.forward;
			GameObject bulletGO = Instantiate(bullet,shootPostion.transform.position,transform.rotation) as GameObject;
			// dir flips the push direction when set to -1.
			bulletGO.rigidbody.AddForce(direction *ForceShoot*dir);
			yield return new WaitForSeconds(waitFor);
			shooting = false;
		}
	}
	
	void UpdateChase(){
		Myself.animation.CrossFade("Run");
		targetPosition =target.transform.position;
		Debug.DrawLine(transform.position,targetPosition);
		agent.SetDestination(targetPosition);
	}
	
	void UpdatePatrol(){
		Myself.animation.CrossFade("Run");
		// Every 100 to 499 frames a new point is drawn with x and z each an integer from -200 to
		// 199.
		if(timethink<=0)
		{
			targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
			timethink = Random.Range(100,500);
		}
		else
			timethink-=1;
		agent.SetDestination(targetPosition);
	}
	
	float Distance(){
		return Vector3.Distance(transform.position,target.transform.position);
	}
	
	void Move(){
		Myself.animation.CrossFade("Run");
		targetPosition.y = transform.position.y;
		transform.LookAt(targetPosition);
		transform.position = Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime*Speed);
		
	}
}
