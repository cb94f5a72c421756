/*
 * Toggles pause from a button press and from other code. Pausing swaps the sprites, plays the
 * pause-on clip and later sets Time.timeScale to 0, while unpausing restores the scale to 1 and
 * plays the pause-off clip. The pause flag is shared with the PauseOn coroutine, which checks it
 * before freezing time.
 */
using System.Collections;
using UnityEngine;

public class ButtonPause : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private UISprite spriteOff;

	[SerializeField] private Animation pausePlane;

	[SerializeField] private AnimationClip pauseOn;

	[SerializeField] private AnimationClip pauseOff;

	private bool pause;

	public bool Pause
	{
		get
		{
			return this.pause;
		}
		set
		{
			// Whatever value is assigned, the setter restores normal time and plays the pause-off
			// clip, so assigning true marks the game paused without freezing time.
			this.pause = value;
			this.spriteOff.gameObject.SetActive(!this.pause);
			this.spriteOn.gameObject.SetActive(this.pause);
			Time.timeScale = 1f;
			this.pausePlane.clip = this.pauseOff;
			this.pausePlane.Play();
		}
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!isPressed)
		{
			if (this.pause)
			{
				this.spriteOff.gameObject.SetActive(this.pause);
				this.spriteOn.gameObject.SetActive(!this.pause);
				Time.timeScale = 1f;
				this.pausePlane.clip = this.pauseOff;
				this.pausePlane.Play();
			}
			else
			{
				this.spriteOn.gameObject.SetActive(!this.pause);
				this.spriteOff.gameObject.SetActive(this.pause);
				// The wait uses the length of the clip assigned before the switch to pauseOn. Time
				// stops only when that wait ends, and only if the game is still paused then.
				StartCoroutine(PauseOn(this.pausePlane.clip.length));
				this.pausePlane.clip = this.pauseOn;
				this.pausePlane.Play();
			}
			this.pause = !this.pause;
		}
	}

	private IEnumerator PauseOn(float time)
	{
		yield return new WaitForSeconds(time);
		if (this.pause)
		{
			Time.timeScale = 0f;
		}
	}

	public void ExternPause()
	{
		// Ignored while already paused; otherwise it takes the same steps as pausing from a press.
		if (!this.pause)
		{
			this.spriteOn.gameObject.SetActive(!this.pause);
			this.spriteOff.gameObject.SetActive(this.pause);
			StartCoroutine(PauseOn(this.pausePlane.clip.length));
			this.pausePlane.clip = this.pauseOn;
			this.pausePlane.Play();
			this.pause = true;
		}
	}
}
