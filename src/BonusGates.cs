/*
 * Lights a right-side bonus target whenever any collider enters this trigger. Entry opens the
 * target animation, lights the ring and flare, adds score, plays a sound and raises RightTarget.
 * The lit state lasts until StopZone raises ExitInTube, or until Dead reports zero lives while the
 * bonus flag is set.
 */
using System;
using UnityEngine;

public class BonusGates : MonoBehaviour {
  public event Action RightTarget;
  [SerializeField] private StopZone stopZone;
  [SerializeField] private Dead dead;
  [SerializeField] private Animation targetAnim,
                                     targetAnimGears;
  [SerializeField] private AnimationClip OpenClip,
                                         CloseClip;
  [SerializeField] private Renderer targetR_Renderer;
  [SerializeField] private Material targetR_MaterialOff,
                                    targetR_MaterialOn;
  [SerializeField] private Renderer ringRenderer;
  [SerializeField] private Texture2D texOff,
                                     texOn;
  [SerializeField] private Renderer lightRightRenderer;
  [SerializeField] private GameObject flare;
  [SerializeField] private ScoreLabel scoreLabel;
  [SerializeField] private int score = 10;
  /// <summary>
  /// True from a trigger entry until BonusOff; only BallDead reads it.
  /// </summary>
  private bool bonus;

  private void Awake() {
    stopZone.ExitInTube += ExitInTube;
    dead.DeadBall += BallDead;
  }

  private void OnDestroy() {
    stopZone.ExitInTube -= ExitInTube;
    dead.DeadBall -= BallDead;
  }

  /// <summary>
  /// There is no check of the bonus flag, so every entry replays the open clip, scores again and
  /// raises RightTarget again.
  /// </summary>
  private void OnTriggerEnter(Collider other) {
    targetAnim.clip = OpenClip;
    targetAnim.Play();
    targetAnimGears.Play();
    targetR_Renderer.material = targetR_MaterialOn;
    ringRenderer.material.mainTexture = texOn;
    ringRenderer.material.color = Color.white;
    lightRightRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
    flare.SetActive(true);
    bonus = true;
    scoreLabel.Score += score;
    audio.PlayOneShot(audio.clip);
    var handler = RightTarget;
    if (handler != null) {
      handler();
    }
  }

  /// <summary>
  /// Runs BonusOff whether or not the bonus is lit, so the close clip and sound play either way.
  /// </summary>
  private void ExitInTube() {
    BonusOff();
  }

  private void BallDead(int lives) {
    if (lives == 0 && bonus) {
      BonusOff();
    }
  }

  private void BonusOff() {
    targetAnim.clip = CloseClip;
    targetAnim.Play();
    targetR_Renderer.material = targetR_MaterialOff;
    ringRenderer.material.mainTexture = texOff;
    ringRenderer.material.color = Color.gray;
    lightRightRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0f);
    flare.SetActive(false);
    bonus = false;
    audio.PlayOneShot(audio.clip);
  }
}
