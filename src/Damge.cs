/*
 * Holds the damage a bullet deals on hit; 100 equals a full default health.
 */
using UnityEngine;

public class Damge : MonoBehaviour {

	public int Dam =100;
}
