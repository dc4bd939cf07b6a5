// Stand-in for PlayMaker, a visual scripting host: an FSM keeps the last event sent to it and logs it; no graph runs.
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour {
	public string FsmName;
	public Fsm Fsm { get; } = new Fsm();
}

public class Fsm {
	public string lastEvent;
	public void Event(string fsmEventName) {
		lastEvent = fsmEventName;
		Debug.Log("FSM event " + fsmEventName);
	}
}
