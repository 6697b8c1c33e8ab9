using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a label and the Button found on the same GameObject.
/// </summary>
public class CustomButtonHandler : MonoBehaviour
{
	public string buttonsName;

    // Reference to the UI Button component
    private Button button;

    // Initialize the script
    void Start()
    {
        // Get the UI Button component attached to this GameObject
        button = GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
