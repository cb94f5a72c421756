/*
 * Forwards trigger events to CameraAnimations as camera requests, and the serialized id picks
 * which request.
 */
using System.Collections;
using UnityEngine;

public class CameraTrigger : MonoBehaviour {
  [SerializeField] private CameraAnimations cameraAnimations;
  [SerializeField] private int id;
  private bool fishFirst;

  private void OnTriggerEnter(Collider other) {
    if (id == 1) {
      cameraAnimations.ToArrZone = true;
    }
    if (id == 2) {
      cameraAnimations.ToStopZone = true;
    }
    if (id == 3) {
      cameraAnimations.ToKickersZone = true;
    }
    // The fish request fires at most once per 9 seconds; fishFirst blocks repeats until
    // EnableFishZone clears it.
    if (id == 4 && !fishFirst) {
      cameraAnimations.ToFishZone = true;
      fishFirst = true;
      StartCoroutine(EnableFishZone(9f));
    }
  }

  /// <summary>
  /// Leaving a kickers trigger asks for the exit view and clears the kickers mark.
  /// </summary>
  private void OnTriggerExit(Collider other) {
    if (id == 3) {
      cameraAnimations.ToKickersZoneExit = true;
    }
  }

  private IEnumerator EnableFishZone(float time) {
    yield return new WaitForSeconds(time);
    fishFirst = false;
  }
}
