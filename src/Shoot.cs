/*
 * Triggers an attack through a PlayMaker FSM. At start it finds the PlayMakerFSM whose FsmName
 * equals fsmInterfaceName and the AIalien on the same object, then runs Shooter forever. Each loop
 * looks up the player again. If the player is closer than distance and the alien is alive, it
 * plays the attack animation, waits waitForFire, and sends the "HIEN" event. It then waits
 * waitUpate seconds, so with the defaults an attack occurs at most every 3.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class Shoot : MonoBehaviour {
	PlayMakerFSM fsmInterface;
	public string fsmInterfaceName = "FsmScriptInterface";
	public GameObject Bullets;
	public GameObject Player;
	public Transform Myself;
	public float waitForFire = 0.4f,waitUpate = 3f;
	public float distance;
	public AIalien en;
// Use this for initialization
public void Start () {
PlayMakerFSM[] _FSMs= GetComponents<PlayMakerFSM>();
foreach (var _FSM in _FSMs) {
if(_FSM.FsmName == fsmInterfaceName)
{
fsmInterface = _FSM;
break;
}
}
en = GetComponent<AIalien> ();
StartCoroutine (Shooter ());

	}

	float Distance(){
		return Vector3.Distance(this.transform.position,Player.transform.position);
	}
	public IEnumerator Shooter() {
		while(true)
		{
			// Re-finding the player each loop lets the check skip cleanly when the player object
			// is gone or inactive.
			Player = GameObject.FindGameObjectWithTag(GameConst.PLAYER);
			if(Player != null && Distance() < distance && en.isDea==false)
			{
			if(fsmInterface !=null)
				{
					Myself.animation.CrossFade("Attack_1");
					yield return new WaitForSeconds(waitForFire);
					fsmInterface.Fsm.Event("HIEN");
				}
			else
				Debug.Log("null");
			}
			yield return new WaitForSeconds(waitUpate);
		
		}

	}
}
