// Stand-in for CharacterMotor from Unity's standard character controller: it holds the input it is given; no movement.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	public Vector3 inputMoveDirection;
	public bool inputJump;
}
