/*
 * Plays the gate animation when a press is released, and quits the application when Escape is
 * pressed.
 */
using UnityEngine;

public class GateButton : MonoBehaviour {

    [SerializeField] private Animation gateAnim;

    protected virtual void OnPress(bool isPressed)
    {
        if ( isPressed ) return;
        gateAnim.Play();
    }
	
    private void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
            Debug.Log("Quit");
        }
        
    }
}
