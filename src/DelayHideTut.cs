/*
 * Plays the Tutorial animation after one second, then fades this object to clear, starting two
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class DelayHideTut : MonoBehaviour {

	public Animator anim;
	IEnumerator Start () {
		yield return new WaitForSeconds (1f);
		anim.Play("Tutorial");
		yield return new WaitForSeconds (2f);
		TweenColor.Begin(gameObject,1f,Color.clear);
		
	}
}
