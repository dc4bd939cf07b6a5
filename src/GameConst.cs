/*
 * Shared tag and key strings, such as PLAYER, used to look up objects.
 */
using UnityEngine;

public class GameConst : MonoBehaviour {

	public static string PLAYER = "Player";
	public static string ENEMY = "Enenmy";
	public static string BULLET = "Bullet";
	public static string SCORE = "score";
	public static string HIGHTSCORE = "hightscore";
}
