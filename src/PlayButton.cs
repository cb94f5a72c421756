/*
 * Makes the sprites follow the press state, and on release starts a new game. It plays the
 * background clip and any attached audio, then resets the ball position, sets lives to 3, clears
 * the score and multipliers, and plays the highway animation. Most references are null-checked and
 * skipped when unassigned, but the sprites, animBackground and targetClip are not checked.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
    [SerializeField] private UISprite spriteOn;
    [SerializeField] private UISprite spriteOff;
    [SerializeField] private Animation animBackground;
    [SerializeField] private AnimationClip targetClip;

    [SerializeField] private GameObject buttonPress;
    [SerializeField] private Transform ballTransform;
    [SerializeField] private Balls balls;
    [SerializeField] private Animation animHighWay;
    [SerializeField] private ScoreLabel scoreLabel;
    [SerializeField] private UISlider uISlider;
    [SerializeField] private GameObject projector;

    protected virtual void OnPress(bool isPressed) {

        spriteOn.gameObject.SetActive(isPressed);
        spriteOff.gameObject.SetActive(!isPressed);


        if ( !isPressed ) {

            animBackground.clip = targetClip;
            animBackground.Play();

            // audio is the component shortcut for this object's AudioSource, and the check skips
            // playback when there is none.
            if ( audio ) audio.Play();

            if (buttonPress != null) buttonPress.SetActive(true);

            if (ballTransform != null) ballTransform.position = new Vector3(12.9f, -0.3f,-12f);
            
            if ( balls != null ) balls.Lives = 3;

            if (animHighWay != null) animHighWay.Play();

            if (scoreLabel != null) {
                scoreLabel.X2 = false;
                scoreLabel.X5 = false;
                scoreLabel.X7 = false;
                scoreLabel.Score = 0;
            }

            // Enables the projector only when the slider is above half. For example, 0.6 turns it
            // on, while 0.5 leaves it as it was.
            if (uISlider != null && uISlider.sliderValue > 0.5f)
                projector.SetActive(true);

            
        }
    }
}
