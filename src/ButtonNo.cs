/*
 * Closes the yes/no dialog on release, and while pressed shows the pressed sprite and hides the
 * background sprite.
 */
using UnityEngine;

public class ButtonNo : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private UISprite spriteBackGround;

	[SerializeField] private GameObject yesNo;

	protected virtual void OnPress(bool isPressed)
	{
		this.spriteOn.gameObject.SetActive(isPressed);
		this.spriteBackGround.gameObject.SetActive(!isPressed);
		if (!isPressed)
		{
			this.yesNo.SetActive(false);
		}
	}
}
