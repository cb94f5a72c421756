/*
 * Opens the high-score screen from the main menu. On release it plays the background's target
 * clip, plays the attached audio source when there is one, and shows the menu back button while
 * hiding the game-over one.
 */
using UnityEngine;

public class ButtonHSMenu : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private UISprite spriteOff;

	[SerializeField] private Animation animBackground;

	[SerializeField] private AnimationClip targetClip;

	[SerializeField] private GameObject buttonHSBackMenu;

	[SerializeField] private GameObject buttonHSBackGameOver;

	protected virtual void OnPress(bool isPressed)
	{
		this.spriteOn.gameObject.SetActive(isPressed);
		this.spriteOff.gameObject.SetActive(!isPressed);
		if (!isPressed)
		{
			this.animBackground.clip = this.targetClip;
			this.animBackground.Play();
			if (this.audio)
			{
				this.audio.Play();
			}
			this.buttonHSBackMenu.SetActive(true);
			this.buttonHSBackGameOver.SetActive(false);
		}
	}
}
