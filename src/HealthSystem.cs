/*
 * A fighter's hit points; a knockout in the start sets CurrentHp to zero.
 */
using UnityEngine;

public class HealthSystem : MonoBehaviour {

	public float MaxHp = 100;
	public float CurrentHp = 100;
}
