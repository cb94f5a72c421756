/*
 * Shows spriteOn while the button is held and spriteOff otherwise, and clears the pause flag on
 * buttonPause when the press is released.
 */
using UnityEngine;

public class ResumeButton : MonoBehaviour
{

    [SerializeField] private UISprite spriteOn;
    [SerializeField] private UISprite spriteOff;
    [SerializeField] private ButtonPause buttonPause;

    protected virtual void OnPress(bool isPressed)
    {

        spriteOn.gameObject.SetActive(isPressed);
        spriteOff.gameObject.SetActive(!isPressed);

        if (!isPressed)
        {
            buttonPause.Pause = false;
        }

    }
}
