/*
 * Catches a ball that enters its trigger: it stops the ball, turns off its gravity, adds score and
 * raises ExitInTube. After sleepTime it moves the ball to the tube position with smoke, restores
 * physics and turns on a 2x score bonus for 15 seconds. Losing the last life greys the bonus
 * indicator.
 */
using UnityEngine;
using System;
using System.Collections;

public class StopZone : MonoBehaviour
{
	public event Action ExitInTube;

	[SerializeField] private Dead dead;

	[SerializeField] private Renderer renderer2x;

	[SerializeField] private Texture2D texOff;

	[SerializeField] private Texture2D texOn;

	[SerializeField] private ScoreLabel scoreLabel;

	[SerializeField] private GameObject smoke;

	[SerializeField] private float sleepTime = 1f;

	[SerializeField] private int score = 20;

	[SerializeField] private Vector3 ballTubePosition = Vector3.zero;

	[SerializeField] private AudioClip newBonusAudio;

	[SerializeField] private AudioClip ballOutAudio;

	private void Awake()
	{
		this.dead.DeadBall += this.BallDead;
	}

	private void OnDestroy()
	{
		this.dead.DeadBall -= this.BallDead;
	}

	private void OnTriggerEnter(Collider other)
	{
		other.rigidbody.velocity = Vector3.zero;
		this.StartCoroutine(this.ExitZone(this.sleepTime, other.transform));
		other.rigidbody.useGravity = false;
		this.scoreLabel.Score += this.score;
		if (this.ExitInTube != null)
		{
			this.ExitInTube();
		}
	}

	private IEnumerator ExitZone(float time, Transform ballTransform)
	{
		yield return new WaitForSeconds(time);
		Instantiate(this.smoke, this.transform.position, Quaternion.identity);
		// The ball is moved with all constraints cleared, and ReturnFreeze locks its height again
		// half a second later.
		ballTransform.position = this.ballTubePosition;
		Instantiate(this.smoke, new Vector3(this.ballTubePosition.x, -0.3f, this.ballTubePosition.z), Quaternion.identity);
		ballTransform.rigidbody.useGravity = true;
		ballTransform.rigidbody.constraints = RigidbodyConstraints.None;
		this.StartCoroutine(this.ReturnFreeze(0.5f, ballTransform));
		this.renderer2x.material.mainTexture = this.texOn;
		this.renderer2x.material.color = Color.white;
		this.scoreLabel.X2 = true;
		// The source volume applies to every clip it is playing, so each clip takes its own scale.
		this.audio.volume = 1f;
		this.audio.PlayOneShot(this.ballOutAudio, 0.5f);
		this.audio.PlayOneShot(this.newBonusAudio, 0.8f);
		// Each catch starts its own 15 second timer, and an earlier timer ending switches the
		// bonus off even if a later catch renewed it.
		this.StartCoroutine(this.Bonus2xOff(15f));
	}

	private IEnumerator ReturnFreeze(float time, Transform ballTransform)
	{
		yield return new WaitForSeconds(time);
		ballTransform.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
	}

	private IEnumerator Bonus2xOff(float time)
	{
		yield return new WaitForSeconds(time);
		this.renderer2x.material.mainTexture = this.texOff;
		this.renderer2x.material.color = Color.gray;
		this.scoreLabel.X2 = false;
	}

	private void BallDead(int lives)
	{
		// Only the indicator is reset here, and the X2 flag keeps its value until Bonus2xOff runs.
		if (lives == 0)
		{
			this.renderer2x.material.mainTexture = this.texOff;
			this.renderer2x.material.color = Color.gray;
		}
	}
}
