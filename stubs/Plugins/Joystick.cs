// Replacement for the standard-asset on-screen joystick: position in [-1, 1] from the pointer held
// within radius pixels of the joystick's screen position, zero when nothing holds it.
using UnityEngine;

public class Joystick : MonoBehaviour {

	public Vector2 position;
	public float radius = 60;

	void Update () {
		Vector3 offset = Input.mousePosition - transform.position;
		offset.z = 0;
		position = Input.GetMouseButton(0) && offset.magnitude <= radius ? new Vector2(offset.x / radius, offset.y / radius) : new Vector2(0, 0);
	}
}
