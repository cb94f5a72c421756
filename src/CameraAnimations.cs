/*
 * Picks which camera clip to play each frame, but only once the current clip has finished.
 * Triggers raise requests through the write-only properties, and Update serves them in a fixed
 * priority order while Dead reports no multiball. When no request is pending, the camera follows
 * the ball's depth. It moves to the front view when z passes 5 and back when z drops below 0.
 * During multiball only the multiball request is served. Escape pauses through the pause button
 * while lives remain.
 */
using System.Collections;
using UnityEngine;

public class CameraAnimations : MonoBehaviour {
  [SerializeField] private Dead dead;
  [SerializeField] private Transform ballTransform;
  [SerializeField] private AnimationClip frontAnim,
                                         backAnim,
                                         toArrowZoneAnim,
                                         toStopZoneAnim,
                                         toKickersZoneAnim,
                                         toKickersZoneExitAnim,
                                         toFishZoneAnim,
                                         toMultiballAnim,
                                         multiballExitAnim;
  [SerializeField] private ButtonPause pauseButton;
  [SerializeField] private Balls balls;
  /// <summary>
  /// When set, the follow logic tracks this transform with its own upTemp flag instead of
  /// ballTransform and up.
  /// </summary>
  private Transform ballTransformTemp;
  /// <summary>
  /// up and upTemp record whether the front view is showing. inKickerZone blocks the switch to the
  /// front view while the ball is in the kickers area.
  /// </summary>
  private bool up,
               upTemp,
               toArrZone,
               toStopZone,
               toKickersZone,
               toKickersZoneExit,
               toFishZone,
               toMultiball,
               multiballExit,
               inKickerZone;

  public Transform BallTransformTemp {
    get {
      return ballTransformTemp;
    }
    set {
      ballTransformTemp = value;
    }
  }

  public bool ToArrZone {
    set {
      toArrZone = value;
    }
  }

  public bool ToStopZone {
    set {
      toStopZone = value;
    }
  }

  /// <summary>
  /// Marks the ball as in the kickers area whatever value is written; only the exit setter clears
  /// that mark.
  /// </summary>
  public bool ToKickersZone {
    set {
      toKickersZone = value;
      inKickerZone = true;
    }
  }

  public bool ToKickersZoneExit {
    set {
      toKickersZoneExit = value;
      inKickerZone = false;
    }
  }

  public bool ToFishZone {
    set {
      toFishZone = value;
    }
  }

  public bool ToMultiball {
    set {
      toMultiball = value;
    }
  }

  public bool MultiballExit {
    set {
      multiballExit = value;
    }
  }

  private void Update() {
    // Requests wait while a clip plays and are handled on the first frame after it ends.
    if (!animation.isPlaying) {
      if (dead.Multiball == 0) {
        if (toArrZone) {
          animation.clip = toArrowZoneAnim;
          animation.Play();
          toArrZone = false;
          StartCoroutine(DonotContinue(0.2f));
          Debug.Log("toArrZone = false;");
        } else if (toStopZone) {
          animation.clip = toStopZoneAnim;
          animation.Play();
          toStopZone = false;
          StartCoroutine(DonotContinue(0.3f));
          Debug.Log("toStopZone = false;");
        } else if (toKickersZone && up) {
          animation.clip = toKickersZoneAnim;
          animation.Play();
          toKickersZone = false;
          StartCoroutine(DonotContinue(0.3f));
          Debug.Log("toKickersZone = false;");
        } else if (toKickersZoneExit && up) {
          animation.clip = toKickersZoneExitAnim;
          animation.Play();
          toKickersZoneExit = false;
          Debug.Log("toKickersZoneExit = false;");
        } else if (toFishZone) {
          animation.clip = toFishZoneAnim;
          animation.Play();
          toFishZone = false;
          StartCoroutine(DonotContinue(0.3f));
          Debug.Log("toFishZone = false;");
        } else if (multiballExit) {
          animation.clip = multiballExitAnim;
          animation.Play();
          multiballExit = false;
          Debug.Log("multiballExit = false;");
        } else if (ballTransformTemp != null) {
          if (ballTransformTemp.position.z > 5f && !upTemp && !inKickerZone) {
            animation.clip = frontAnim;
            animation.Play();
            upTemp = true;
            Debug.Log("upTemp = true;BallTransformTemp");
          }
          if (ballTransformTemp.position.z < 0f && upTemp) {
            animation.clip = backAnim;
            animation.Play();
            upTemp = false;
            Debug.Log("upTemp = false;BallTransformTemp");
          }
        } else {
          if (ballTransform.position.z > 5f && !up && !inKickerZone) {
            animation.clip = frontAnim;
            animation.Play();
            up = true;
            Debug.Log("up = true;");
          }
          if (ballTransform.position.z < 0f && up) {
            animation.clip = backAnim;
            animation.Play();
            up = false;
            Debug.Log("up = false;");
          }
        }
      } else if (toMultiball) {
        animation.clip = toMultiballAnim;
        animation.Play();
        toMultiball = false;
        Debug.Log("toMultiball = false;");
      }
    }

    // Pausing needs at least one life left.
    if (Input.GetKeyDown(KeyCode.Escape) && balls.Lives > 0) {
      pauseButton.ExternPause();
    }
  }

  /// <summary>
  /// Clears the four zone requests shortly after a zone clip starts, so requests that arrive in
  /// that short window are dropped rather than replayed when the clip ends.
  /// </summary>
  private IEnumerator DonotContinue(float time) {
    yield return new WaitForSeconds(time);
    toArrZone = false;
    toStopZone = false;
    toFishZone = false;
    toKickersZone = false;
  }
}
