/*
 * Drives the plunger from the play button: pressing pulls the starter down and release lets it go,
 * and both are ignored while paused. When either exit gate reports the ball leaving onto the
 * field, it stops the highway animation, darkens its material and disables this button.
 */
using UnityEngine;

public class ButtonPlayPress : MonoBehaviour
{
	[SerializeField] private Starter starter;

	[SerializeField] private ButtonPause buttonPause;

	[SerializeField] private Animation animHighWay;

	[SerializeField] private GateExit gateExit;

	[SerializeField] private GateExit gateExitDown;

	private void Awake()
	{
		this.gateExit.ExitOnField += this.ExitOnField;
		this.gateExitDown.ExitOnField += this.ExitOnField;
	}

	private void OnDestroy()
	{
		this.gateExit.ExitOnField -= this.ExitOnField;
		this.gateExitDown.ExitOnField -= this.ExitOnField;
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!this.buttonPause.Pause)
		{
			if (isPressed)
			{
				this.starter.Down = true;
			}
			else
			{
				this.starter.Down = false;
				this.starter.Up = true;
			}
		}
	}

	private void ExitOnField()
	{
		this.animHighWay.Stop();
		this.animHighWay.renderer.material.color = new Color(0.2f, 0.2f, 0.2f, 1f);
		this.gameObject.SetActive(false);
	}
}
