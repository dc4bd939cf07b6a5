/*
 * Counts down remaining allies for survival mode. The count starts at the survival wave manager's
 * NumEnemyMax, and each dying ally calls GamePlay to lower it. When it reaches exactly zero, or
 * when GameOver is called, KillAlliance stops both wave managers, hides the controls and player,
 * and shows the end screen after 0.25 seconds.
 */
using UnityEngine;
using System.Collections;

public class SurvivalMode : MonoBehaviour {
	public GameObject endGame,Joytick,controlPlayer,player;
	public UILabel lblAlliance;
	public int curAlliance = 10;
	// Use this for initialization
	public WaveManagerModeSV wm;
	public WaveManagerModeTime wmer;
	void Start () {
		curAlliance = wm.NumEnemyMax;
		lblAlliance.text = curAlliance.ToString () ;
	}
	
	public void GamePlay(){
		curAlliance-=1;
		lblAlliance.text=curAlliance.ToString ();
		// Only the step from 1 to 0 ends the game, so the end sequence starts once.
		if(curAlliance==0)
		{
			StartCoroutine(KillAlliance());
		}
	}
	public void GameOver()
	{StartCoroutine(KillAlliance());
	}
	IEnumerator KillAlliance(){
		wm.enabled = false;
		wmer.enabled= false;
		Joytick.SetActive(false);
		controlPlayer.SetActive(false);
		player.SetActive(false);
		yield return new WaitForSeconds(0.25f);
		endGame.SetActive(true);
	}
}
