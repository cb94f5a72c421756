/*
 * Each frame places the object 0.55 units below its parent with a fixed rotation, ignoring the
 * parent's rotation.
 */
using UnityEngine;

public class Projector : MonoBehaviour
{
  public void Update()
  {
    transform.position = transform.parent.position + Vector3.up*-0.55f;
    transform.rotation = Quaternion.Euler(270,0,0);
  }
}
