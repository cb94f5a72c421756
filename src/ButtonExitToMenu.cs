/*
 * Handles the exit-to-menu button: pressing swaps the sprites and hides the background, and
 * release returns to the menu and ends the game.
 */
using UnityEngine;

public class ButtonExitToMenu : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private UISprite spriteOff;

	[SerializeField] private ButtonPause buttonPause;

	[SerializeField] private Animation anim;

	[SerializeField] private AnimationClip menuBack;

	[SerializeField] private GameObject yesNo;

	[SerializeField] private UISprite spriteBackGround;

	[SerializeField] private Balls balls;

	protected virtual void OnPress(bool isPressed)
	{
		this.spriteOn.gameObject.SetActive(isPressed);
		this.spriteOff.gameObject.SetActive(!isPressed);
		this.spriteBackGround.gameObject.SetActive(!isPressed);
		if (!isPressed)
		{
			// Setting Pause runs the ButtonPause setter, which also restores Time.timeScale to 1
			// and plays the pause-off clip.
			this.buttonPause.Pause = false;
			this.anim.clip = this.menuBack;
			this.anim.Play();
			this.balls.Lives = 0;
			this.yesNo.SetActive(false);
		}
	}
}
