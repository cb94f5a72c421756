/*
 * Runs the fish capture when something collides with this object. The hit stores the colliding
 * rigidbody, spawns smoke, opens the second middle gate, lights the 7x score display and plays
 * sounds. After stopTime it plays the tunnel clip on the ball and restarts the 7x off-timer. When
 * that clip ends, ReturnFreeze sends the ball back out and clears the BigLamps bonus.
 * CrazyFishPicture fires 3 seconds after each hit.
 */
using System.Collections;
using System;
using UnityEngine;

public class CrazyFish : MonoBehaviour {
  public event Action CrazyFishPicture;
  /// <summary>
  /// Overwritten on every collision, and each coroutine reads it when it runs, so a later hit
  /// redirects pending steps to the newer rigidbody.
  /// </summary>
  private Rigidbody ballRigidbody;
  [SerializeField] private float stopTime;
  [SerializeField] private Animation gateMiddleL2anim;
  [SerializeField] private AnimationClip gateMiddleL2_Open, ballTunnel;
  [SerializeField] private FishEye fishEye;
  [SerializeField] private Renderer renderer7x;
  [SerializeField] private Texture2D texOff, texOn;
  [SerializeField] private Dead dead;
  [SerializeField] private ScoreLabel scoreLabel;
  [SerializeField] private GameObject smoke;
  [SerializeField] private AudioClip bonusActive, fishIn, fishOut;
  [SerializeField] private AudioSource gateMidL2AudioSource;
  [SerializeField] private BigLamps bigLamps;
  private bool bonus7x;
  [SerializeField] private float bonus7xTime = 120f;
  [SerializeField] private Vector3 smokePosition = Vector3.zero;

  private void Start() {
    dead.DeadBall += DeadBall;
  }

  private void OnDestroy() {
    dead.DeadBall -= DeadBall;
  }

  private void OnCollisionEnter(Collision collision) {
    ballRigidbody = collision.rigidbody;
    Instantiate(smoke, smokePosition, Quaternion.identity);
    gateMiddleL2anim.clip = gateMiddleL2_Open;
    gateMiddleL2anim.Play();
    gateMidL2AudioSource.PlayOneShot(gateMidL2AudioSource.clip);
    fishEye.Eye = true;
    renderer7x.material.mainTexture = texOn;
    renderer7x.material.color = Color.white;
    scoreLabel.X7 = true;
    audio.volume = 0.1f;
    audio.PlayOneShot(fishIn);
    audio.volume = 0.8f;
    audio.PlayOneShot(bonusActive);
    StartCoroutine(BallForce(stopTime));
    StartCoroutine(ShowPicture(3f));
  }

  private IEnumerator ShowPicture(float time) {
    yield return new WaitForSeconds(time);
    var handler = CrazyFishPicture;
    if (handler != null) {
      handler();
    }
  }

  private IEnumerator BallForce(float time) {
    yield return new WaitForSeconds(time);
    ballRigidbody.animation.clip = ballTunnel;
    ballRigidbody.animation.Play();
    // With 7x already on, the old off-timer is stopped so the bonus lasts a full bonus7xTime from
    // now.
    if (bonus7x) {
      // The string form is used for both start and stop, because StopCoroutine by name only finds
      // coroutines started by name.
      StopCoroutine("Bonus7xOff");
      StartCoroutine("Bonus7xOff", bonus7xTime);
    } else {
      StartCoroutine("Bonus7xOff", bonus7xTime);
      bonus7x = true;
    }
    // Waits exactly the tunnel clip's length before giving control back to physics.
    StartCoroutine(ReturnFreeze(ballRigidbody.animation.clip.length));
    audio.volume = 0.1f;
    audio.PlayOneShot(fishOut);
  }

  private IEnumerator ReturnFreeze(float time) {
    yield return new WaitForSeconds(time);
    // Replaces all constraints with only a Y freeze, then sends the ball toward negative z at 20
    // units per second.
    ballRigidbody.constraints = RigidbodyConstraints.FreezePositionY;
    ballRigidbody.velocity = -Vector3.forward * 20f;
    gateMidL2AudioSource.PlayOneShot(gateMidL2AudioSource.clip);
    bigLamps.BonusOff();
  }

  private void DeadBall(int lives) {
    if (lives == 0) {
      BonusTexOff();
    }
  }

  private IEnumerator Bonus7xOff(float time) {
    yield return new WaitForSeconds(time);
    BonusTexOff();
  }

  /// <summary>
  /// Shared by the timer and by the zero-lives reset, so both clear the 7x display and multiplier
  /// the same way.
  /// </summary>
  private void BonusTexOff() {
    renderer7x.material.mainTexture = texOff;
    renderer7x.material.color = Color.gray;
    scoreLabel.X7 = false;
  }
}
