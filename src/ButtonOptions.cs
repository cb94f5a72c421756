/*
 * Options button: pressing swaps the on and off sprites, and release plays the target clip on the
 * background and the attached audio source when one exists.
 */
using UnityEngine;

public class ButtonOptions : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private UISprite spriteOff;

	[SerializeField] private Animation animBackground;

	[SerializeField] private AnimationClip targetClip;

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
		}
	}
}
