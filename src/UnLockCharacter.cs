using UnityEngine;
using UnityEngine.UI;
public class UnLockCharacter : MonoBehaviour {
    
    /// <summary>
    /// Default-unlocked characters never read or write PlayerPrefs.
    /// </summary>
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
            // Keyed by this object's name; a missing key reads 0, meaning locked.
            int temp = PlayerPrefs.GetInt(this.gameObject.name);


            if (temp == 0)
                unlocked = false;
            else
                unlocked = true;
        }
    }
	public void UnlockCharacter()
    {
        if (pakaUnlocked)
            return;
        int temp = PlayerPrefs.GetInt(this.gameObject.name);

        if (temp != 1)
        {
            PlayerPrefs.SetInt(this.gameObject.name, 1);
            temp = 1;
            if (temp == 0) 
                unlocked = false;
            else
                unlocked = true;
        }
    }
}
