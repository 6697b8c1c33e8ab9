using UnityEngine;

/// <summary>
/// Once turned on, brings its enemy fighters into the ring at its spawn points.
/// </summary>
public class SpawnerGame : MonoBehaviour {

	public GameObject[] enemies;
	public Transform[] spawnPoints;

	void Start () {
		for (int i = 0; i < enemies.Length; i++) {
			enemies [i].transform.position = spawnPoints [i].position;
			enemies [i].tag = "Enemy";
			enemies [i].SetActive (true);
		}
	}
}
