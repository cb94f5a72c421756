/*
 * Runs a four-target bonus that lights one big lamp per target hit. Each TargetL raises On, and
 * the matching Lamp*On handler lights that target once and then calls SetLight. SetLight counts
 * the lit targets and lights that many lamps, starts gears and raises this object's AudioSource
 * volume. On the fourth target it opens the middle gate and starts a 300-second timer. BonusOff
 * puts every target, lamp, gate, gear and sound back to off. It runs when that timer ends, when
 * Dead reports zero lives, or when another class calls it.
 */
using System.Collections;
using System;
using UnityEngine;

public class BigLamps : MonoBehaviour {
  /// <summary>
  /// Raised by SetLight with the current lit-target count, 1 to 4, each time a new target lights.
  /// </summary>
  public event Action<int> LeftTargets;
  [SerializeField] private Dead dead;
  [SerializeField] private Renderer lamp1Renderer,
                                   lamp2Renderer,
                                   lamp3Renderer,
                                   lamp4Renderer;
  [SerializeField] private GameObject flareLamp1,
                                      flareLamp2,
                                      flareLamp3,
                                      flareLamp4;
  [SerializeField] private Material materialLight,
                                    materialDark,
                                    targetMaterialOn,
                                    targetMaterialOff;
  [SerializeField] private TargetL targetL1,
                                   targetL2,
                                   targetL3,
                                   targetL4;
  [SerializeField] private GameObject flare1,
                                      flare2,
                                      flare3,
                                      flare4;
  [SerializeField] private Renderer lightRightRenderer;
  [SerializeField] private Animation gateMiddleL1anim;
  [SerializeField] private AnimationClip gateMiddleL1_Open,
                                         gateMiddleL1_Close;
  [SerializeField] private Renderer target_ring_1,
                                    target_ring_2,
                                    target_ring_3,
                                    target_ring_4;
  [SerializeField] private Texture2D texOff,
                                     texOn;
  [SerializeField] private ScoreLabel scoreLabel;
  [SerializeField] private Animation gear1Anim,
                                     gear2Anim,
                                     gear3Anim,
                                     gear4Anim,
                                     gear5Anim,
                                     gear6Anim,
                                     crazyFishLightAnim;
  [SerializeField] private AudioSource lampAudioSource,
                                       gateMidL1AudioSource;
  /// <summary>
  /// Added to scoreLabel.Score once for each target that newly lights, not for repeat hits.
  /// </summary>
  [SerializeField] private int score = 10;
  /// <summary>
  /// Set when the fourth target opens the gate; BonusOff closes the gate only while this is true.
  /// </summary>
  private bool gateMiddleL1isOpen;
  /// <summary>
  /// Each flag is 0 or 1, so adding the four gives the lit count directly.
  /// </summary>
  private int target1,
              target2,
              target3,
              target4;

  /// <summary>
  /// Every handler added here is removed in OnDestroy, so these sources never call into a destroyed
  /// object.
  /// </summary>
  private void Start() {
    targetL1.On += Lamp1On;
    targetL2.On += Lamp2On;
    targetL3.On += Lamp3On;
    targetL4.On += Lamp4On;
    dead.DeadBall += LampsOff;
  }

  private void OnDestroy() {
    targetL1.On -= Lamp1On;
    targetL2.On -= Lamp2On;
    targetL3.On -= Lamp3On;
    targetL4.On -= Lamp4On;
    dead.DeadBall -= LampsOff;
  }

  private void Lamp1On() {
    // An already lit target is ignored, so a repeat hit gives no sound, no score and no SetLight
    // call.
    if (target1 == 0) {
      lampAudioSource.PlayOneShot(lampAudioSource.clip);
      target1 = 1;
      targetL1.renderer.material = targetMaterialOn;
      target_ring_1.material.mainTexture = texOn;
      target_ring_1.material.color = Color.white;
      flare1.SetActive(true);
      SetLight();
    }
  }

  private void Lamp2On() {
    if (target2 == 0) {
      lampAudioSource.PlayOneShot(lampAudioSource.clip);
      target2 = 1;
      targetL2.renderer.material = targetMaterialOn;
      target_ring_2.material.mainTexture = texOn;
      target_ring_2.material.color = Color.white;
      flare2.SetActive(true);
      SetLight();
    }
  }

  private void Lamp3On() {
    if (target3 == 0) {
      lampAudioSource.PlayOneShot(lampAudioSource.clip);
      target3 = 1;
      targetL3.renderer.material = targetMaterialOn;
      target_ring_3.material.mainTexture = texOn;
      target_ring_3.material.color = Color.white;
      flare3.SetActive(true);
      SetLight();
    }
  }

  private void Lamp4On() {
    if (target4 == 0) {
      lampAudioSource.PlayOneShot(lampAudioSource.clip);
      target4 = 1;
      targetL4.renderer.material = targetMaterialOn;
      target_ring_4.material.mainTexture = texOn;
      target_ring_4.material.color = Color.white;
      flare4.SetActive(true);
      SetLight();
    }
  }

  /// <summary>
  /// The lamp blocks are cumulative, so each call relights every lamp up to the count and the last
  /// volume set wins. With two targets lit, lamps 1 and 2 light and the volume ends at 0.1.
  /// </summary>
  private void SetLight() {
    int targetCount = target1 + target2 + target3 + target4;
    if (targetCount > 0) {
      lamp1Renderer.material = materialLight;
      gear1Anim.Play();
      // Play is called on every call, because the count is at least 1 whenever a Lamp*On reaches
      // here.
      audio.Play();
      audio.volume = 0.05f;
      flareLamp1.SetActive(true);
    }
    if (targetCount > 1) {
      lamp2Renderer.material = materialLight;
      gear2Anim.Play();
      audio.volume = 0.1f;
      flareLamp2.SetActive(true);
    }
    if (targetCount > 2) {
      lamp3Renderer.material = materialLight;
      gear3Anim.Play();
      audio.volume = 0.15f;
      flareLamp3.SetActive(true);
    }
    // The open flag keeps the gate clip, gear starts and 300-second timer from running a second
    // time while the bonus is active.
    if (targetCount > 3 && !gateMiddleL1isOpen) {
      lamp4Renderer.material = materialLight;
      flareLamp4.SetActive(true);
      gear4Anim.Play();
      gear5Anim.Play();
      gear6Anim.Play();
      gateMiddleL1anim.clip = gateMiddleL1_Open;
      gateMiddleL1anim.Play();
      gateMiddleL1isOpen = true;
      crazyFishLightAnim.Play();
      StartCoroutine(EndBonus(300f));
      audio.volume = 0.2f;
      gateMidL1AudioSource.PlayOneShot(gateMidL1AudioSource.clip);
    }
    var handler = LeftTargets;
    if (handler != null) {
      handler(targetCount);
    }
    // Alpha scales with the count, so three lit targets give 0.75 and four give 1.
    lightRightRenderer.material.color = new Color(0.5f,
                                                  0.5f,
                                                  0.5f,
                                                  targetCount * 0.25f);
    scoreLabel.Score += score;
  }

  /// <summary>
  /// Only zero lives clears the bonus, so losing a ball with lives left keeps lit targets and
  /// lamps.
  /// </summary>
  private void LampsOff(int lives) {
    if (lives == 0) {
      BonusOff();
      StopAllCoroutines();
    }
  }

  private IEnumerator EndBonus(float time) {
    yield return new WaitForSeconds(time);
    BonusOff();
  }

  /// <summary>
  /// Public so other classes can end the bonus; CrazyFish calls it after the ball leaves the
  /// tunnel.
  /// </summary>
  public void BonusOff() {
    // Stopping coroutines first cancels a pending EndBonus, so an old 300-second timer cannot
    // clear a later bonus.
    StopAllCoroutines();
    lamp1Renderer.material = materialDark;
    lamp2Renderer.material = materialDark;
    lamp3Renderer.material = materialDark;
    lamp4Renderer.material = materialDark;
    flareLamp1.SetActive(false);
    flareLamp2.SetActive(false);
    flareLamp3.SetActive(false);
    flareLamp4.SetActive(false);
    target1 = 0;
    target2 = 0;
    target3 = 0;
    target4 = 0;
    targetL1.renderer.material = targetMaterialOff;
    targetL2.renderer.material = targetMaterialOff;
    targetL3.renderer.material = targetMaterialOff;
    targetL4.renderer.material = targetMaterialOff;
    lightRightRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0f);
    target_ring_1.material.mainTexture = texOff;
    target_ring_1.material.color = Color.gray;
    target_ring_2.material.mainTexture = texOff;
    target_ring_2.material.color = Color.gray;
    target_ring_3.material.mainTexture = texOff;
    target_ring_3.material.color = Color.gray;
    target_ring_4.material.mainTexture = texOff;
    target_ring_4.material.color = Color.gray;

    // The close clip plays only if the gate was opened, so a reset with fewer than four targets
    // leaves the gate animation alone.
    if (gateMiddleL1isOpen) {
      gateMiddleL1anim.clip = gateMiddleL1_Close;
      gateMiddleL1anim.Play();
      gateMiddleL1isOpen = false;
    }

    flare1.SetActive(false);
    flare2.SetActive(false);
    flare3.SetActive(false);
    flare4.SetActive(false);
    gear1Anim.Stop();
    gear2Anim.Stop();
    gear3Anim.Stop();
    gear4Anim.Stop();
    gear5Anim.Stop();
    gear6Anim.Stop();
    crazyFishLightAnim.Stop();
    crazyFishLightAnim.renderer.material.color = new Color(0.2f,
                                                           0.2f,
                                                           0.2f,
                                                           1f);
    audio.volume = 0f;
    audio.Stop();
    gateMidL1AudioSource.PlayOneShot(gateMidL1AudioSource.clip);
  }
}
