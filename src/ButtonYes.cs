/*
 * Opens the yes/no dialog on release, showing the pressed sprite only while held.
 */
using UnityEngine;

public class ButtonYes : MonoBehaviour
{
	[SerializeField] private UISprite spriteOn;

	[SerializeField] private GameObject yesNo;

	protected virtual void OnPress(bool isPressed)
	{
		this.spriteOn.gameObject.SetActive(isPressed);
		if (!isPressed)
		{
			this.yesNo.SetActive(true);
		}
	}
}
