/*
 * Confirms the name typed for a new high score. On release it stores the input text in the slot
 * for the place that Dead reports, plays the high-score panel's closing clip, then plays the main
 * menu's clip once that clip's length has passed, and hides the input.
 */
using System.Collections;
using UnityEngine;

public class ButtonHSBack : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private UISprite spriteOff;

	[SerializeField] private UIInput input;

	[SerializeField] private Dead dead;

	[SerializeField] private HighScore highScore;

	[SerializeField] private Animation animHighScore;

	[SerializeField] private AnimationClip highScoUpClip;

	[SerializeField] private Animation animMainMenuDown;

	[SerializeField] private AnimationClip MainMenuDownClip;

	protected virtual void OnPress(bool isPressed)
	{
		this.spriteOn.gameObject.SetActive(isPressed);
		this.spriteOff.gameObject.SetActive(!isPressed);
		if (!isPressed)
		{
			this.ChangeText(this.input.text);
			this.animHighScore.clip = this.highScoUpClip;
			this.animHighScore.Play();
			// The delay is the length of the clip just assigned, so the main menu clip starts when
			// the high-score clip ends.
			StartCoroutine(MainMenuDown(this.animHighScore.clip.length));
			this.input.gameObject.SetActive(false);
		}
	}

	private IEnumerator MainMenuDown(float time)
	{
		yield return new WaitForSeconds(time);
		this.animMainMenuDown.clip = this.MainMenuDownClip;
		this.animMainMenuDown.Play();
	}

	private void ChangeText(string text)
	{
		Debug.Log("ChangeText");
		// Place picks one of five slots, 1 to 5. Each slot saves the name in PlayerPrefs under
		// Name plus the place number, copies it to HighScore and shows that slot's label. Any
		// other value changes nothing.
		if (this.dead.Place == 1)
		{
			PlayerPrefs.SetString("Name1", text);
			this.highScore.name1 = text;
			this.highScore.name1Label.text = text;
			this.highScore.name1Label.gameObject.SetActive(true);
			Debug.Log("Change1");
		}
		if (this.dead.Place == 2)
		{
			PlayerPrefs.SetString("Name2", text);
			this.highScore.name2 = text;
			this.highScore.name2Label.text = text;
			this.highScore.name2Label.gameObject.SetActive(true);
			Debug.Log("Change2");
		}
		if (this.dead.Place == 3)
		{
			PlayerPrefs.SetString("Name3", text);
			Debug.Log("Change3");
			this.highScore.name3 = text;
			this.highScore.name3Label.text = text;
			this.highScore.name3Label.gameObject.SetActive(true);
		}
		if (this.dead.Place == 4)
		{
			PlayerPrefs.SetString("Name4", text);
			this.highScore.name4 = text;
			this.highScore.name4Label.text = text;
			this.highScore.name4Label.gameObject.SetActive(true);
			Debug.Log("Change4");
		}
		if (this.dead.Place == 5)
		{
			PlayerPrefs.SetString("Name5", text);
			this.highScore.name5 = text;
			this.highScore.name5Label.text = text;
			this.highScore.name5Label.gameObject.SetActive(true);
			Debug.Log("Change5");
		}
	}
}
