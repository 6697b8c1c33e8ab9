using UnityEngine;

/// <summary>
/// Holds a camera object reference, assigned in the inspector.
/// </summary>
public class CutSceneManager : MonoBehaviour
{
    // Reference to the camera
    public GameObject camera; // Reference to your main camera

    void OnAwake()
    {
        
    }

    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
