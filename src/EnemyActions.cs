using UnityEngine;

public class EnemyActions : MonoBehaviour {

	// Raised with the unit's own object when an enemy unit is destroyed.
	public static event System.Action<GameObject> OnUnitDestroy;

	void OnDestroy () {
		if (OnUnitDestroy != null) {
			OnUnitDestroy (gameObject);
		}
	}
}
