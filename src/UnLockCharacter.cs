/*
 * Tracks whether a character is unlocked, stored in PlayerPrefs under the GameObject's name;
 * pakaUnlocked marks it unlocked without storage.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnLockCharacter : MonoBehaviour {
    
    public bool pakaUnlocked;
    public bool unlocked;
    void OnEnable()
    {
        if (pakaUnlocked)
        {
            unlocked = true;
        }
        else
        {
            // A missing key reads as 0, so the character starts locked.
            unlocked = PlayerPrefs.GetInt(this.gameObject.name) != 0;
        }
    }
	public void UnlockCharacter()
    {
        if (pakaUnlocked)
            return;
        if (PlayerPrefs.GetInt(this.gameObject.name) != 1)
        {
            PlayerPrefs.SetInt(this.gameObject.name, 1);
            unlocked = true;
        }
    }
}
