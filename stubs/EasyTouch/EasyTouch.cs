// A small working replacement of EasyTouch's EasyJoystick, MovingJoystick and EasyButton, not EasyTouch
// itself: the engine stand-in's mouse, pressed in their screen areas, drives them.
using UnityEngine;

public class MovingJoystick {
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour {
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMoveStart, On_JoystickMove, On_JoystickMoveEnd;
	public Vector2 center;
	public float radius = 100;
	bool held;

	void Update() {
		Vector2 offset = (Vector2)Input.mousePosition - center;
		MovingJoystick move = new MovingJoystick { joystickName = name, joystickAxis = offset / System.Math.Max(radius, offset.magnitude) };
		if (Input.GetMouseButtonDown(0) && offset.magnitude <= radius) {
			held = true;
			On_JoystickMoveStart?.Invoke(move);
		}
		if (held && Input.GetMouseButton(0)) On_JoystickMove?.Invoke(move);
		if (held && Input.GetMouseButtonUp(0)) {
			held = false;
			On_JoystickMoveEnd?.Invoke(move);
		}
	}
}

public class EasyButton : MonoBehaviour {
	public Vector2 center;
	public float radius = 50;
	public GameObject receiverGameObject;
	public string receiverFunction;

	void Update() {
		if (Input.GetMouseButtonDown(0) && ((Vector2)Input.mousePosition - center).magnitude <= radius) receiverGameObject.SendMessage(receiverFunction);
	}
}
