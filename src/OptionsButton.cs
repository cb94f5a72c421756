/*
 * Shows spriteOn while the button is held and spriteOff otherwise. On release, moves the
 * animation's transform to the local position (0, 115, 10).
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour
{

    [SerializeField] private UISprite spriteOn;
    [SerializeField] private UISprite spriteOff;
    [SerializeField] private ButtonPause buttonPause;

    [SerializeField] private Animation anim;
    [SerializeField] private AnimationClip optionsDown;
	
    protected virtual void OnPress(bool isPressed)
    {

        spriteOn.gameObject.SetActive(isPressed);
        spriteOff.gameObject.SetActive(!isPressed);

        if (!isPressed )
        {
            anim.transform.localPosition = new Vector3(0f, 115f, 10f);
        }

    }
}
