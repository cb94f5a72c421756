/*
 * Lights a target when something enters its trigger: it switches on the target, ring and light
 * materials, shows the flare, adds score, plays a sound and gives the entering object the lit ball
 * material. Every ball death, not just the last life, turns it all off again.
 */
using UnityEngine;
using System;

public class TargetMaterial : MonoBehaviour
{
	public event Action RightTarget;

	[SerializeField] private Dead dead;
	
	[SerializeField] private int score = 10;

	[SerializeField] private Renderer targetM_Renderer;
	
	[SerializeField] private Material targetM_MaterialOff;
	
	[SerializeField] private Material targetM_MaterialOn;

	[SerializeField] private Renderer ringRenderer;

	[SerializeField] private Texture2D texOff;

	[SerializeField] private Texture2D texOn;

	[SerializeField] private Renderer lightMRenderer;

	[SerializeField] private GameObject flare;

	[SerializeField] private ScoreLabel scoreLabel; 

	[SerializeField] private Material ball_MaterialOff;

	[SerializeField] private Material ball_MaterialOn;

	private bool bonus;

	private Renderer ballRenderer;
	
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
		this.targetM_Renderer.material = this.targetM_MaterialOn;
		this.ringRenderer.material.mainTexture = this.texOn;
		this.ringRenderer.material.color = Color.white;
		this.lightMRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		this.flare.SetActive(true);
		this.scoreLabel.Score += this.score;
		this.audio.PlayOneShot(this.audio.clip);
		// Any entering object gets the lit material, but only the one named BallMain is kept so
		// that it can be restored later.
		other.renderer.material = this.ball_MaterialOn;
		if (other.gameObject.name == "BallMain")
		{
			this.ballRenderer = other.renderer;
		}
	}

	private void BallDead(int lives)
	{
		this.BonusOff();
	}

	private void BonusOff()
	{
		this.targetM_Renderer.material = this.targetM_MaterialOff;
		this.ringRenderer.material.mainTexture = this.texOff;
		this.ringRenderer.material.color = Color.gray;
		// Alpha 0 hides the light, while lighting the target sets alpha 1.
		this.lightMRenderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0f);
		this.flare.SetActive(false);
		// This stays null until BallMain has hit the target, and the reference is kept after a
		// reset.
		if(this.ballRenderer != null)
		{
			this.ballRenderer.material = this.ball_MaterialOff;
		}
	}				
}
