/*
 * Runs a NavMeshAgent fighter as a small state machine. Each frame Status picks the state from
 * health, ammo and a target chosen at random among objects with targetTag. Update then runs the
 * matching handler. Chase paths to the target, attack stops and fires rigidbody bullets, patrol
 * heads for random points, reload refills after a delay, and dead plays the death clip and
 * destroys the object. The Shooting and Reload coroutines share numBullet and the shooting flag
 * across frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AIalien : MonoBehaviour {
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
	/// Set while a shot cycle runs, so the coroutine started on every attacking frame fires at most
	/// one bullet per cycle.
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
	public float atackRange = 20f;
	// Use this for initialization
	void Start () {
		agent = gameObject.GetComponent<NavMeshAgent>();
		numBullet = maxnumBullet;
	}
	
	// Update is called once per frame
	void Update () {
		Status();
		// UpdateDead sets isDea, so after the first dead frame no handler runs again; FSM.None has
		// no case and does nothing.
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
	
	/// <summary>
	/// Status keeps choosing Reload while numBullet is zero, so a coroutine starts every frame
	/// until one refills the magazine waitReload seconds later.
	/// </summary>
	void UpdateReload(){
		agent.Stop(true);
		StartCoroutine(Reload());

	}
	
	IEnumerator Reload(){
		yield return new WaitForSeconds(waitReload);
		numBullet = maxnumBullet;
	}

	
	void Status(){
		// Checks run in priority order: death beats reload, and reload beats targeting.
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
			if(Distance() <= atackRange)
			{
				currFSM =FSM.Attack;
				targetPosition = target.transform.position;
			}
			else if(Distance() > atackRange)
			{
				currFSM =FSM.Chese;
				targetPosition = target.transform.position;
			}
			else
				currFSM =FSM.Patrol;
		}
		else{
			// A target is kept until it is destroyed; only then is another one picked at random,
			// and None is set when no tagged object exists.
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
		// Delaying destruction by the clip length plus 0.1 seconds lets the death animation
		// finish.
		Destroy(gameObject,Myself.animation["Death_2"].length +0.1f);
		isDea = true;
	}
	
	void UpdateAttack(){
		agent.Stop(true);
		// Flattening the aim point to this object's height keeps LookAt from tilting the model up
		// or down.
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
				// With the defaults each shot has a 0.4 second wind-up and a 0.4 second cooldown,
				// so at most one bullet fires every 0.8 seconds.
				yield return new WaitForSeconds(waitForFire);
				Vector3 direction = transform.forward;
				GameObject bulletGO = Instantiate(bullet,shootPostion.transform.position,transform.rotation) as GameObject;
				// dir sets the sign of the push; -1 sends the bullet opposite to
				// transform.forward.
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
		if(timethink<=0)
		{
			// x and z are each an integer from -200 to 199, and the point is kept for 100 to 499
			// frames counted down by timethink.
			targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
			timethink = Random.Range(100,500);
		}
		else
			timethink-=1;
		Myself.animation.CrossFade("Run");
		Debug.DrawLine(transform.position,targetPosition);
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
