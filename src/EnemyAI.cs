using UnityEngine;

/// <summary>
/// An enemy with a target moves toward it every frame; one without stays where it is.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public GameObject target;
	public float speed = 2;

	void Update () {
		if (target != null) {
			transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
		}
	}
}
