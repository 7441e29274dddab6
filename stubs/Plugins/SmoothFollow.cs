// Replacement for the standard-asset camera follow: keeps the camera distance behind and height above
// its target, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10;
	public float height = 5;

	public void SetTarget (Transform target) {
		this.target = target;
	}

	void LateUpdate () {
		if (target == null) return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
