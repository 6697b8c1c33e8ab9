/*
 * Asset holding a button's normal, pressed and hover colours.
 */
using UnityEngine;

public class ButtonColourScriptable : ScriptableObject {

    public Color normalColour;
    public Color pressedColour;
    public Color hoverColour;
}
