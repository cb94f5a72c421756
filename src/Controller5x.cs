/*
 * Turns on a 5x score bonus for 15 seconds once all five sliders report on. Each Slider raises
 * Check with a bool, and the matching handler stores it as 0 or 1 and calls TestBonus. When the
 * sum reaches 5, the bonus lights, all slider flags and visuals are reset, and Bonus5x is raised.
 * Dead reporting zero lives clears the flags and the 5x display.
 */
using System.Collections;
using System;
using UnityEngine;

public class Controller5x : MonoBehaviour {
  public event Action Bonus5x;
  [SerializeField] private Dead dead;
  [SerializeField] private Slider slider1,
                                  slider2,
                                  slider3,
                                  slider4,
                                  slider5;
  [SerializeField] private Renderer renderer5x;
  [SerializeField] private Texture2D texOff,
                                     texOn;
  [SerializeField] private ScoreLabel scoreLabel;
  /// <summary>
  /// One 0-or-1 flag per slider, so their sum counts how many are on.
  /// </summary>
  private int s1,
              s2,
              s3,
              s4,
              s5;

  private void Start() {
    slider1.Check += Check1;
    slider2.Check += Check2;
    slider3.Check += Check3;
    slider4.Check += Check4;
    slider5.Check += Check5;
    dead.DeadBall += DeadBall;
  }

  private void OnDestroy() {
    slider1.Check -= Check1;
    slider2.Check -= Check2;
    slider3.Check -= Check3;
    slider4.Check -= Check4;
    slider5.Check -= Check5;
    dead.DeadBall -= DeadBall;
  }

  private void Check1(bool value) {
    if (value) {
      s1 = 1;
    } else {
      s1 = 0;
    }
    TestBonus();
  }

  private void Check2(bool value) {
    if (value) {
      s2 = 1;
    } else {
      s2 = 0;
    }
    TestBonus();
  }

  private void Check3(bool value) {
    if (value) {
      s3 = 1;
    } else {
      s3 = 0;
    }
    TestBonus();
  }

  private void Check4(bool value) {
    if (value) {
      s4 = 1;
    } else {
      s4 = 0;
    }
    TestBonus();
  }

  private void Check5(bool value) {
    if (value) {
      s5 = 1;
    } else {
      s5 = 0;
    }
    TestBonus();
  }

  /// <summary>
  /// Only the full set counts. For example, sliders 1 to 4 on and slider 5 reporting true gives 5
  /// and fires; any false report drops the sum below 5.
  /// </summary>
  private void TestBonus() {
    if (s1 + s2 + s3 + s4 + s5 == 5) {
      renderer5x.material.mainTexture = texOn;
      renderer5x.material.color = Color.white;
      scoreLabel.X5 = true;
      audio.PlayOneShot(audio.clip);
      // Stopping earlier timers first means a repeat bonus gets a full 15 seconds instead of
      // ending on the old timer.
      StopAllCoroutines();
      StartCoroutine(BonusOff(15f));
      // Clearing flags and slider On states means all five must be hit again to earn the next
      // bonus.
      s1 = 0;
      s2 = 0;
      s3 = 0;
      s4 = 0;
      s5 = 0;
      slider1.renderer.material.mainTexture = texOff;
      slider2.renderer.material.mainTexture = texOff;
      slider3.renderer.material.mainTexture = texOff;
      slider4.renderer.material.mainTexture = texOff;
      slider5.renderer.material.mainTexture = texOff;
      slider1.On = false;
      slider2.On = false;
      slider3.On = false;
      slider4.On = false;
      slider5.On = false;
      var handler = Bonus5x;
      if (handler != null) {
        handler();
      }
    }
  }

  private void DeadBall(int lives) {
    if (lives == 0) {
      Off();
    }
  }

  private IEnumerator BonusOff(float time) {
    yield return new WaitForSeconds(time);
    renderer5x.material.mainTexture = texOff;
    renderer5x.material.color = Color.gray;
    scoreLabel.X5 = false;
  }

  /// <summary>
  /// Clears the flags and 5x display, but leaves any running BonusOff timer and the slider visuals
  /// as they are.
  /// </summary>
  private void Off() {
    s1 = 0;
    s2 = 0;
    s3 = 0;
    s4 = 0;
    s5 = 0;
    renderer5x.material.mainTexture = texOff;
    renderer5x.material.color = Color.gray;
    scoreLabel.X5 = false;
  }
}
