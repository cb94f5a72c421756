/*
 * Makes the sprites follow the press state, and on release resets the ball position, sets lives to
 * 3, plays the highway animation and clears the score and multipliers, as PlayButton does. The
 * pauseMenu flag chooses what happens next: from the pause menu it unpauses and reloads scene 1.
 * Otherwise it reactivates buttonPress, calls dead.Restart and hides this button.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour
{
    [SerializeField] private UISprite spriteOn;
    [SerializeField] private UISprite spriteOff;
    [SerializeField] private Transform ballTransform;
    [SerializeField] private Balls balls;
    [SerializeField] private Animation animHighWay;
    [SerializeField] private ScoreLabel scoreLabel;
    [SerializeField] private bool pauseMenu;
    [SerializeField] private ButtonPause buttonPause;
    [SerializeField] private Dead dead;

    [SerializeField] private GameObject buttonPress;

    protected virtual void OnPress(bool isPressed)
    {
        spriteOn.gameObject.SetActive(isPressed);
        spriteOff.gameObject.SetActive(!isPressed);

        if (!isPressed)
        {
            ballTransform.position = new Vector3(12.9f, -0.3f, -12f);

            balls.Lives = 3;

            animHighWay.Play();
            scoreLabel.X2 = false;
            scoreLabel.X5 = false;
            scoreLabel.X7 = false;
            scoreLabel.Score = 0;

            if (pauseMenu)
            {
                buttonPause.Pause = false;
                Application.LoadLevel(1);
            }
            else {
                buttonPress.SetActive(true);
                dead.Restart();
                // Deactivating this object hides the button until something enables it again.
                gameObject.SetActive(false);
            }
        }
    }
}
