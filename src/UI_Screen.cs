/*
 * A named screen object, one per entry of UIManager's UIMenus.
 */
using UnityEngine;

[System.Serializable]
public class UI_Screen {
	public string UI_Name;
	public GameObject UI_Gameobject;
}
