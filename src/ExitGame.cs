/*
 * Quits the application when the button is released, swapping the on and off sprites while it is
 * held.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private UISprite spriteOff;

	protected virtual void OnPress(bool isPressed)
	{
		this.spriteOn.gameObject.SetActive(isPressed);
		this.spriteOff.gameObject.SetActive(!isPressed);
		if (!isPressed)
		{
			Application.Quit();
		}
	}
}
