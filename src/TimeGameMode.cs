/*
 * Runs a timed match as a once-per-second countdown coroutine. It shows the remaining time in a
 * label. When the time runs out or GameOver is called, it stops spawning, disables the AI on both
 * teams and shows the end screen.
 */
using UnityEngine;
using System.Collections;

public class TimeGameMode : MonoBehaviour {
	public int timePlay;
	public UILabel lblTime;
	public WaveManagerModeTime wmGamePlay;
	public GameObject endGame,Joytick,controlPlayer,player;
	public bool bGamePlay = true;


		// Use this for initialization
		void Start () {
			StartCoroutine("TimePlay");
		}

	public void GameOver(){
		// The chained assignment clears spawnenable first, then bGamePlay, so the loop exits after
		// its current one-second wait and the closing steps below end the game.
		bGamePlay = wmGamePlay.spawnenable=false;
	}

	IEnumerator TimePlay(){
			while(bGamePlay){


			timePlay--;
			System.TimeSpan s = System.TimeSpan.FromSeconds(timePlay);
				// Minutes and seconds are not zero-padded; 65 seconds shows as "1:5".
				lblTime.text= string.Format("{0}:{1}",s.Minutes,s.Seconds);
				// For the last six seconds the label shows only the number, wrapped in a colour
				// tag that cycles through red, green and blue.
				switch(timePlay){
				case 1:
					lblTime.text = "[FF0000]"+timePlay.ToString();
					break;
				case 2:
					lblTime.text = "[00FF00]"+timePlay.ToString();
					break;
				case 3:
					lblTime.text = "[0000FF]"+timePlay.ToString();
					break;
				case 4:
					lblTime.text = "[00FF00]"+timePlay.ToString();
					break;
				case 5:
					lblTime.text = "[FF0000]"+timePlay.ToString();
					break;
				case 6:
					lblTime.text = "[0000FF]"+timePlay.ToString();
					break;
					
				}
				yield return new WaitForSeconds( 1f);
				// At zero this block stops spawning, waits one second and disables AIalien on
				// every Team1 and Team2 object; the loop then ends and the closing steps after it
				// run again.
				if(timePlay<=0)
				{
					bGamePlay = wmGamePlay.spawnenable=false;
					yield return new WaitForSeconds( 1f);
					GameObject[] team1 = GameObject.FindGameObjectsWithTag("Team1");
					foreach(GameObject ob in team1)
					{
					ob.GetComponent<AIalien>().enabled = false;
					}
					GameObject[] team2 = GameObject.FindGameObjectsWithTag("Team2");
					foreach(GameObject ob in team2)
					{
						ob.GetComponent<AIalien>().enabled = false;
					}
					Joytick.SetActive(false);
					controlPlayer.SetActive(false);
					player.SetActive(false);
					yield return new WaitForSeconds(0.25f);
					endGame.SetActive(true);
				}
			}
		// Ends the game after the loop exits: hides the joystick, controls and player, then shows
		// the end screen 0.25 seconds later.
		yield return new WaitForSeconds(1f);
			Joytick.SetActive(false);
			controlPlayer.SetActive(false);
			player.SetActive(false);
			yield return new WaitForSeconds(0.25f);
		endGame.SetActive(true);

		}
}
