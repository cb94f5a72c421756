/*
 * Plays this object's default animation on every collision.
 */
using UnityEngine;

public class Cyl : MonoBehaviour {
  private void OnCollisionEnter(Collision collision) {
    animation.Play();
  }
}
