/*
 * Adds points to a running total and shows it in a label.
 */
using UnityEngine;

public class Score : MonoBehaviour {
public int score=0;
	public UILabel lblScore;
	public void AddScore(int s)
	{
		score += s;
		lblScore.text = score.ToString ();
	}
}
