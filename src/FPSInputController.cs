/*
 * Moves the CharacterMotor on this object from touch input, turning the touch direction into a
 * move vector in the object's own orientation. The jump button is read every frame. Awake also
 * caps the frame rate at 60.
 */
using UnityEngine;

[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
 CharacterMotor motor;
 TouchScreenVal touch;

 // Use this for initialization
 void Awake()
 {
  Application.targetFrameRate = 60;
  // The touch reader is built with a rectangle covering the left half of the screen.
  touch = new TouchScreenVal(new Rect(0,0, Screen.width/2, Screen.height));
  motor = GetComponent<CharacterMotor>();
 }

 // Update is called once per frame
 void Update()
 {
  Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
  Vector2 Touchdirection = touch.OnTouchDirection();
  directionVector = new Vector3(Touchdirection.x,0,Touchdirection.y); 
  if (directionVector != Vector3.zero) {
   // The vector is scaled to unit length, then its length is clamped to 1 and squared. A length of
   // 0.5 gives 0.25, and a length of 2 gives 1.
   float directionLength = directionVector.magnitude;
   directionVector = directionVector / directionLength;
   directionLength = Mathf.Min(1, directionLength);
   directionLength = directionLength * directionLength;
   directionVector = directionVector * directionLength;
  }
  motor.inputMoveDirection = transform.rotation * directionVector;
  motor.inputJump = Input.GetButton("Jump");
 }
}
