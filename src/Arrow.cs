/*
 * Catches the ball in a trigger zone, holds it still for a moment, lights one lamp per capture and
 * then fires the ball back out. The third lamp starts multiball when none is running; otherwise
 * captures raise GoldRushOpen(true). The fifth lamp grants a life, raises AddLive and clears every
 * lamp. The lamps are also cleared when Dead raises DeadBall with zero, and a self-restarting
 * coroutine blinks the arrow texture.
 */
using UnityEngine;
using System.Collections;

public class Arrow : MonoBehaviour {
	[SerializeField] private Dead dead;
	[SerializeField] private TubeMultiball tubeMultiball;
	[SerializeField] private Balls balls;
	[SerializeField] private float timeUpdate = 1f;
	[SerializeField] private float sleepTime = 0.33f;
	[SerializeField] private int score = 50;
	[SerializeField] private Renderer arrowRenderer;
	[SerializeField] private Texture2D textureOff;
	[SerializeField] private Texture2D textureOn;
	[SerializeField] private Material materialOn;
	[SerializeField] private Material materialOff;
	[SerializeField] private Renderer[] lampRenderer;
	[SerializeField] private GameObject[] lampFlares;
	[SerializeField] private ScoreLabel scoreLabel;
	[SerializeField] private CameraAnimations cameraAnimations;
	
	public	event System.Action AddLive;
	public event System.Action<bool> GoldRushOpen;
	
	Transform ballTransform;
	bool on;
	int lamps;
	// Use this for initialization
	void Start () {
		StartCoroutine(UpdateTexture(timeUpdate));
		dead.DeadBall += LampsOff;
	}
	
	void OnDestroy() {
		dead.DeadBall -= LampsOff;
	}
	
	/// <summary>
	/// Each run waits, swaps the texture, flips on and then starts a fresh copy of itself, so the
	/// arrow blinks every timeUpdate seconds for as long as the object lives.
	/// </summary>
	IEnumerator UpdateTexture (float time) {
		yield return new WaitForSeconds(time);
		if(on) {
			arrowRenderer.material.mainTexture = textureOff;
		} else {
			arrowRenderer.material.mainTexture = textureOn;
		}
		on = !on;
		StartCoroutine(UpdateTexture(timeUpdate));
	}
	
	void OnTriggerEnter (Collider other) {
		// ballTransform stays set while a ball is held, so any entry during the sleepTime hold is
		// ignored, score and sound included.
		if(ballTransform == null) {
			other.rigidbody.velocity = Vector3.zero;
			other.rigidbody.useGravity = false;
			ballTransform = other.transform;
			// The bound check stops lamps from running past the array length, and the reset at
			// five keeps it in range.
			if(lampRenderer.Length > lamps) {
				lampRenderer[lamps].material = materialOn;
				lampFlares[lamps].SetActive(true);
				lamps++;
			} 
			// With no multiball running, the third capture starts it. Captures one, two and four,
			// or a third capture during multiball, open gold rush instead.
			if(lamps == 3 && dead.Multiball == 0) {
				tubeMultiball.StartMultiball();
				StartCoroutine(CameraToMultiball(0.1f));
			} else if (lamps != 5){
				if(GoldRushOpen != null) {
					GoldRushOpen(true);
				}
			}
			
			// On the fifth capture the life is capped at five, but AddLive still fires and the
			// lamps reset to zero.
			if(lamps == 5) {
				if(balls.Lives < 5) {
					balls.Lives++;
				}
				if(AddLive != null) {
					AddLive();
				}
				LampsOff(0);
			}
			StartCoroutine(ExitZone(sleepTime));
			scoreLabel.Score += score;
			audio.PlayOneShot(audio.clip);
		}
		
	}
	
	/// <summary>
	/// After the hold, gravity is restored and the ball is launched with a fixed velocity. Clearing
	/// ballTransform lets the next capture in.
	/// </summary>
	IEnumerator ExitZone (float time){
		yield return new WaitForSeconds(time);
		ballTransform.rigidbody.useGravity = true;
		ballTransform.rigidbody.velocity = new Vector3(-15, 0, -10);
		ballTransform = null;
	}
	
	/// <summary>
	/// Only an argument of zero clears the lamps; the fifth-lamp reward passes 0 directly. Five
	/// entries are assumed in both arrays.
	/// </summary>
	void LampsOff(int lives) {
		if(lives == 0){
			lampRenderer[0].material = materialOff;
			lampRenderer[1].material = materialOff;
			lampRenderer[2].material = materialOff;
			lampRenderer[3].material = materialOff;
			lampRenderer[4].material = materialOff;
			lampFlares[0].SetActive(false);
			lampFlares[1].SetActive(false);
			lampFlares[2].SetActive(false);
			lampFlares[3].SetActive(false);
			lampFlares[4].SetActive(false);
			Debug.Log("LampsOff");
			lamps = 0;
		}
		
	}
	
	IEnumerator CameraToMultiball (float time) {
		yield return new WaitForSeconds(time);
		cameraAnimations.ToMultiball = true;
		Debug.Log("MultiballOn");
	}
}
