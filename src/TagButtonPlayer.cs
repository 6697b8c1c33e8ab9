/*
 * Hides itself on enable in OneOnOne mode; otherwise a press calls GameTagManager's
 * TagChangePlayer.
 */
using UnityEngine;

public class TagButtonPlayer : MonoBehaviour
{
	void OnEnable () {
		if (GlobalGameDataManager.gameMode == GameMode.OneOnOne) {
			gameObject.SetActive (false);
		}
	}

		

    public void ButtonDown()
    {
		GameTagManager._instance.TagChangePlayer ();
    }
}
