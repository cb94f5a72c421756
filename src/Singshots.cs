/*
 * Each trigger entry adds force to the entering body's velocity, adds score, plays a sound and
 * starts the light animation if it is idle.
 */
using UnityEngine;

public class Singshots : MonoBehaviour 
{
	[SerializeField] private ScoreLabel scoreLabel;

	[SerializeField] private Animation lightAnim;

	[SerializeField] private Vector3 force = Vector3.zero;

	[SerializeField] private int score = 10;

	private void OnTriggerEnter(Collider other)
	{
		other.rigidbody.velocity += force;
		scoreLabel.Score += score;
		audio.PlayOneShot(audio.clip);
		if(!lightAnim.isPlaying)
		{
			lightAnim.Play();
		}
	}
}
