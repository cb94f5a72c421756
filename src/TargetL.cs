using System;
using UnityEngine;

public class TargetL : MonoBehaviour
{
	public event Action On;

	private void OnTriggerEnter(Collider other)
	{
		// Copies the event into a local before checking it for null and raising it.
		Action on = this.On;
		if (on != null)
		{
			on();
		}
		this.audio.PlayOneShot(this.audio.clip);
	}
}
