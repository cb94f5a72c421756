/*
 * Toggles an on/off switch each time something enters its trigger. It swaps the texture, raises
 * Check with the new state, adds score when a score label is set and plays a sound when there is
 * audio. Losing the last life turns it back off.
 */
using System;
using UnityEngine;

public class Slider : MonoBehaviour
{
	public event Action<bool> Check;

	[SerializeField] private int score = 20;

	public bool On
	{
		get
		{
			return this.on;
		}
		set
		{
			this.on = value;
		}
	}

	[SerializeField] private Dead dead;

	[SerializeField] private Texture2D textureOff;

	[SerializeField] private Texture2D textureOn;

	[SerializeField] private ScoreLabel scoreLabel;

	private bool on;

	private void Start()
	{
		this.dead.DeadBall += this.DeadBall;
	}

	private void OnDestroy()
	{
		this.dead.DeadBall -= this.DeadBall;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (this.on)
		{
			this.renderer.material.mainTexture = this.textureOff;
		}
		else
		{
			this.renderer.material.mainTexture = this.textureOn;
		}
		this.on = !this.on;
		if (this.Check != null)
		{
			this.Check(this.on);
		}
		if (this.scoreLabel != null)
		{
			this.scoreLabel.Score += this.score;
		}
		if (this.audio)
		{
			this.audio.PlayOneShot(this.audio.clip);
		}
	}

	private void DeadBall(int lives)
	{
		if (lives == 0)
		{
			this.renderer.material.mainTexture = this.textureOff;
			this.on = false;
		}
	}
}
