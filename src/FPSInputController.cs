/*
 * Each frame, turns the static scriptPlayer.factor into a forward-only move request for the
 * CharacterMotor cached in Awake. It rotates that request by this object's rotation and passes on
 * the static jump flag that every instance shares.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent (typeof(CharacterMotor))]
[AddComponentMenu ("Character/FPS Input Controller")]
public class FPSInputController : MonoBehaviour
{
	private CharacterMotor motor;
	[NonSerialized]
	public static bool jump;
	public virtual void Awake() => motor = (CharacterMotor) GetComponent(typeof(CharacterMotor));
	public virtual void Update()
	{
		Vector3 directionVector = new Vector3(0, 0, scriptPlayer.factor);
		if (directionVector != Vector3.zero)
		{
			// The length is clamped to 1 and then squared, and the sign is kept. A factor of 0.5
			// gives (0,0,0.25) and a factor of -2 gives (0,0,-1).
			float directionLength = directionVector.magnitude;
			directionVector /= directionLength;
			directionLength = Mathf.Min(1, directionLength);
			directionLength *= directionLength;
			directionVector *= directionLength;
		}
		motor.inputMoveDirection = transform.rotation * directionVector;
		motor.inputJump = jump;
	}
}
