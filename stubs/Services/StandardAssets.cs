// Stand-in for Unity's standard assets CharacterMotor and Joystick: small working replacements written from their callers.
using System;
using UnityEngine;

[Serializable]
public class CharacterMotorMovement
{
	public float maxForwardSpeed = 10f;
	public float maxFallSpeed = 20f;
}

[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
	const float jumpHeight = 1f;
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;
	public CharacterMotorMovement movement = new CharacterMotorMovement();
	float verticalSpeed;
	CharacterController controller;

	// Each frame: walks by the input direction, falls under gravity no faster than maxFallSpeed, jumps on inputJump when grounded.
	void Update()
	{
		if (!controller) controller = GetComponent<CharacterController>();
		if (!controller || !controller.enabled) return;
		float dt = Time.deltaTime;
		bool grounded = controller.isGrounded;
		if (grounded && verticalSpeed < 0) verticalSpeed = 0;
		if (grounded && inputJump) verticalSpeed = Mathf.Sqrt(2f * jumpHeight * -Physics.gravity.y);
		verticalSpeed = Mathf.Max(verticalSpeed + Physics.gravity.y * dt, -movement.maxFallSpeed);
		controller.Move(inputMoveDirection * movement.maxForwardSpeed * dt + new Vector3(0, verticalSpeed * dt, 0));
	}
}

public class Joystick : MonoBehaviour
{
	public Vector2 position = Vector2.zero;
	public GUITexture gui;
	int fingerId = -1;

	void Awake() => gui = GetComponent<GUITexture>();

	// A touch that begins on the GUITexture is followed until it ends; position is its offset from the texture's centre over half its size, clamped to -1..1.
	void Update()
	{
		if (!gui) return;
		bool held = false;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch t = Input.GetTouch(i);
			if (fingerId == -1 && t.phase == TouchPhase.Began && gui.HitTest(t.position)) fingerId = t.fingerId;
			if (t.fingerId != fingerId) continue;
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) break;
			held = true;
			Rect r = gui.pixelInset;
			float cx = r.x + r.width / 2 + transform.position.x * Screen.width;
			float cy = r.y + r.height / 2 + transform.position.y * Screen.height;
			position = new Vector2(Mathf.Clamp((t.position.x - cx) / (r.width / 2), -1f, 1f), Mathf.Clamp((t.position.y - cy) / (r.height / 2), -1f, 1f));
		}
		if (!held) { fingerId = -1; position = Vector2.zero; }
	}
}
