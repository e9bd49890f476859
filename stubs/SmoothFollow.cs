// Stand-in for the engine's standard SmoothFollow camera script, without its damping: the camera
// goes distance behind and height above its target, facing it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;

	public void LateUpdate()
	{
		if (!target) return;
		Vector3 back = target.forward;
		back.y = 0;
		transform.position = target.position - back.normalized * distance + Vector3.up * height;
		transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}
}
