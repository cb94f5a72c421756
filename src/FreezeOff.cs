/*
 * Clears all rigidbody constraints on whatever enters this trigger.
 */
using UnityEngine;

public class FreezeOff : MonoBehaviour
{
  void OnTriggerEnter(Collider other)
  {
    other.rigidbody.constraints = RigidbodyConstraints.None;
  }
}
