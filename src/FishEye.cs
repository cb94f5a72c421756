/*
 * Spins the object about its x axis at speed degrees per second after Eye is set, and a coroutine
 * clears the spin after time seconds.
 */
using UnityEngine;
using System.Collections;

public class FishEye : MonoBehaviour
{
  [SerializeField] private float speed=-90;
  [SerializeField] private float time = 2f;
  private bool                   eye;
  public   bool                  Eye { set { eye=value;StartCoroutine(EyeStop(time));} }

  void Update()
  {
    if(eye)
    {
      transform.Rotate(speed*Time.deltaTime,0,0);
    }
  }
  IEnumerator EyeStop(float t)
  {
    yield return new WaitForSeconds(t);
    eye = false;
  }
}
