/*
 * Quits the application on Escape while lives remain.
 */
using UnityEngine;

public class Controller : MonoBehaviour {
  [SerializeField] private Balls balls;

  private void Update() {
    if (Input.GetKeyDown(KeyCode.Escape) && balls.Lives > 0) {
      Application.Quit();
    }
  }
}
