using UnityEngine;
using System.Collections;

/// <summary>
/// Bumper that throws the ball away from its centre, flashes, and adds score.
/// </summary>
public class Kicker : MonoBehaviour
{
  [SerializeField] private Material materialLight;
  [SerializeField] private Material materialDark;
  [SerializeField] private ScoreLabel  scoreLabel;
  [SerializeField] private float       force = 50f;
  [SerializeField] private int         score = 30;

  void OnCollisionEnter(Collision collision)
  {
    // Velocity scales with distance between the centres. The direction runs from the kicker's
    // position toward the ball.
    collision.rigidbody.velocity = (collision.transform.position-transform.position)*force;
    animation.Play();
    renderer.material = materialLight;
    StartCoroutine(ReturnMaterial(0.25f));
    scoreLabel.Score+=score;
    audio.PlayOneShot(audio.clip);
  }

  private IEnumerator ReturnMaterial(float time)
  {
    yield return new WaitForSeconds(time);
    renderer.material = materialDark;
  }
}
