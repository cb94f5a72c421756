/*
 * Holds the score and shows it on a label. Adding to Score multiplies the increase by the active
 * bonus. Crossing score thresholds raises Clock and plays the picture's front or back clip with a
 * sound, and losing the last life resets the thresholds.
 */
using System;
using UnityEngine;

public class ScoreLabel : MonoBehaviour
{
	[SerializeField] private UILabel uilabel;

	[SerializeField] private Dead dead;

	[SerializeField] private int openInterval = 20000;

	[SerializeField] private int closeInterval = 5000;

    [SerializeField] private Animation Picture1anim;

    [SerializeField] private AnimationClip Picture1Front;

	[SerializeField] private AnimationClip Picture1Back;

	public event Action Clock;

	private int score;

	private int scoreStep;

	private bool x2;

	private bool x5;

	private bool x7;

	private int stepFrontAnim = 1;

	private int stepBackAnim = 1;

	public bool X2
	{
		set
		{
			this.x2 = value;
		}
	}

	public bool X5
	{
		set
		{
			this.x5 = value;
		}
	}

	public bool X7
	{
		set
		{
			this.x7 = value;
		}
	}

	private void Awake()
	{
		this.dead.DeadBall += this.BallDead;
	}

	private void OnDestroy()
	{
		this.dead.DeadBall -= this.BallDead;
	}

	public int Score
	{
		get
		{
			return this.score;
		}
		set
		{
			// Only the increase is multiplied, and x7 takes priority over x5, which takes priority
			// over x2. For example, starting from 100, adding 10 with x5 on stores 110 + 10*4 =
			// 150.
			this.scoreStep = value - this.score;
			if (this.x7)
			{
				this.score = value + this.scoreStep * 6;
			}
			else
			{
				if (this.x5)
				{
					this.score = value + this.scoreStep * 4;
				}
				else
				{
					if (this.x2)
					{
						this.score = value + this.scoreStep;
					}
					else
					{
						this.score = value;
					}
				}
			}
			this.uilabel.text = this.score.ToString("f0");
			// With the defaults, the front clip plays at 20000, 40000 and so on, and the back clip
			// 5000 later at 25000 and 45000. Each counter advances at most once per assignment, so
			// a large jump passes at most one threshold of each kind.
			if (this.score >= this.openInterval * this.stepFrontAnim)
			{
				if (this.Clock != null)
				{
					this.Clock();
				}
				this.Picture1anim.clip = this.Picture1Front;
				this.Picture1anim.Play();
				this.stepFrontAnim++;
				this.audio.PlayOneShot(this.audio.clip);
			}
			if (this.score >= this.openInterval * this.stepBackAnim + this.closeInterval)
			{
				if (this.Clock != null)
				{
					this.Clock();
				}
				this.Picture1anim.clip = this.Picture1Back;
				this.Picture1anim.Play();
				this.stepBackAnim++;
				this.audio.PlayOneShot(this.audio.clip);
			}
		}
	}

	private void BallDead(int lives)
	{
		// If the picture was left showing its front, the back clip plays before both counters
		// return to the first threshold.
		if (lives == 0)
		{
			if (this.stepFrontAnim > this.stepBackAnim)
			{
				this.Picture1anim.clip = this.Picture1Back;
				this.Picture1anim.Play();
			}
			this.stepFrontAnim = 1;
			this.stepBackAnim = 1;
		}
	}
}
