/*
 * Starts a multiball. StartMultiball raises MultiballPicture, adds 3 to the Dead multiball count
 * and plays a sound, then spawns three copies of the ball prefab a quarter second apart. Each
 * coroutine drops the previous ball to playfield height, locks its y position and turns on gravity
 * before spawning the next.
 */
using System;
using System.Collections;
using UnityEngine;

public class TubeMultiball : MonoBehaviour
{
	public event Action MultiballPicture;

	[SerializeField] private GameObject ball;

	[SerializeField] private Dead dead;

	private GameObject ball1;
	
	private GameObject ball2;
	
	private GameObject ball3;
	
	public void StartMultiball()
	{
		if (this.MultiballPicture != null)
		{
			this.MultiballPicture();
		}
		dead.Multiball += 3;
		// All three balls spawn at the same raised point and are lowered to y -0.3 a quarter
		// second later by the next step in the chain.
		this.ball1 = Instantiate(this.ball, new Vector3(-1.8f, 1.5f, 20.3f), Quaternion.identity) as GameObject;
		this.audio.volume = 1f;
		this.audio.PlayOneShot(this.audio.clip);
		this.StartCoroutine(this.CreateSecond(0.25f));
	}

	private IEnumerator CreateSecond(float time)
	{
		yield return new WaitForSeconds(time);
		this.ball1.transform.position = new Vector3(this.ball1.transform.position.x, -0.3f, this.ball1.transform.position.z);
		this.ball1.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		this.ball1.rigidbody.useGravity = true;
		this.ball2 = Instantiate(this.ball, new Vector3(-1.8f, 1.5f, 20.3f), Quaternion.identity) as GameObject;
		// The chain runs as coroutines on this component, so the object must stay active until the
		// third ball is placed.
		StartCoroutine(this.CreateThird(0.25f));
	}

	private IEnumerator CreateThird(float time)
	{
		yield return new WaitForSeconds(time);
		this.ball2.transform.position = new Vector3(this.ball2.transform.position.x, -0.3f, this.ball2.transform.position.z);
		this.ball2.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		this.ball2.rigidbody.useGravity = true;
		this.ball3 = Instantiate(this.ball, new Vector3(-1.8f, 1.5f, 20.3f), Quaternion.identity) as GameObject;
		StartCoroutine(this.ReturnFreezeThird(0.25f));
	}

	private IEnumerator ReturnFreezeThird(float time)
	{
		yield return new WaitForSeconds(time);
		this.ball3.transform.position = new Vector3(this.ball3.transform.position.x, -0.3f, this.ball3.transform.position.z);
		this.ball3.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
		this.ball3.rigidbody.useGravity = true;
	}
}
