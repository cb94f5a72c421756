/*
 * Raises On and plays its sound each time something enters the trigger.
 */
using System;
using UnityEngine;

public class TargetL : MonoBehaviour
{
	public event Action On;

	private void OnTriggerEnter(Collider other)
	{
		if (this.On != null)
		{
			this.On();
		}
		this.audio.PlayOneShot(this.audio.clip);
	}
}
