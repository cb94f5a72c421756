/*
 * Runs the ball plunger. Down starts a pull whose depth pos grows each physics step up to 1. Up
 * plays the release clip and pushes the ball while pos runs back to 0. The play button sets both
 * flags, and Start sets the scene's gravity.
 */
using UnityEngine;

public class Starter : MonoBehaviour
{
	[SerializeField] private float gravity = -100f;

	[SerializeField] private Rigidbody ballRigidbody;

	[SerializeField] private Vector3 force = new Vector3(0f, 0f, 150f);

	[SerializeField] private AnimationClip starterDown;

	[SerializeField] private AnimationClip starterUp;

	private float pos;

	private bool down;

	private bool up;

	public bool Down
	{
		get
		{
			return this.down;
		}
		set
		{
			this.down = value;
			if (this.down)
			{
				this.transform.parent.animation.clip = this.starterDown;
				this.transform.parent.animation.Play();
			}
		}
	}

	public bool Up
	{
		get
		{
			return this.up;
		}
		set
		{
			this.up = value;
			if (this.up)
			{
				this.transform.parent.animation.clip = this.starterUp;
				this.transform.parent.animation.Play();
				if (this.pos > 0f && this.pos < 1f)
				{
					// Starting the release clip at 1 - pos plays only the part left after a
					// partial pull; for example, pos 0.3 starts it at 0.7.
					this.transform.parent.animation[this.transform.parent.animation.clip.name].time = 1f - this.pos;
				}
				this.transform.parent.animation.clip = this.starterUp;
				this.transform.parent.animation.Play();
			}
		}
	}

	private void Start()
	{
		Physics.gravity = new Vector3(0f, this.gravity / 2f, this.gravity / 4f);
	}

	private void FixedUpdate()
	{
		if (this.down)
		{
			if (this.pos < 1f)
			{
				this.pos += Time.fixedDeltaTime;
			}
			else
			{
				this.pos = 1f;
			}
		}
		if (this.up)
		{
			if (this.ballRigidbody.transform.position.z - this.transform.position.z < 0.8f)
			{
				if (Mathf.Abs(this.ballRigidbody.transform.position.x - this.transform.position.x) < 0.4f)
				{
					// Launch strength is the pull depth plus 0.1, capped at 1, so a pos of 0.5
					// gives 0.6 of force.
					this.ballRigidbody.velocity = this.force * Mathf.Min(1f, this.pos + 0.1f);
				}
			}
			this.pos -= Time.fixedDeltaTime;
			// Once pos drops below 0, the release ends: the clip is rewound and the animation
			// stops at the start of the down clip.
			if (this.pos < 0f)
			{
				this.up = false;
				this.pos = 0f;
				this.transform.parent.animation[this.transform.parent.animation.clip.name].time = 0f;
				this.transform.parent.animation.clip = this.starterDown;
				this.transform.parent.animation.Play();
				this.transform.parent.animation[this.starterDown.name].time = 0f;
				this.transform.parent.animation.Stop();
			}
		}
		// A ball behind the plunger and within 0.3 of it on x is moved 0.6 in front of it.
		if (this.ballRigidbody.transform.position.z - this.transform.position.z < 0f)
		{
			if (Mathf.Abs(this.ballRigidbody.transform.position.x - this.transform.position.x) < 0.3f)
			{
				this.ballRigidbody.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 0.6f);
				Debug.LogWarning("Ball is return under starter");
			}
		}
	}
}
