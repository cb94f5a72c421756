/*
 * Starts multiball on the linked TubeMultiball when a press is released.
 */
using UnityEngine;

public class Multiball : MonoBehaviour {

    [SerializeField] private TubeMultiball tubeMultiball;

    protected virtual void OnPress(bool isPressed) {
        if ( isPressed ) return;
        tubeMultiball.StartMultiball();
    }
}
