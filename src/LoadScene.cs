/*
 * Loads the scene with index sceneID, which defaults to 1, when a press is released.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {

    [SerializeField] private int sceneID = 1;

    protected virtual void OnPress(bool isPressed)
    {
        if (isPressed) return;
        Application.LoadLevel(sceneID);
        
    }
}
