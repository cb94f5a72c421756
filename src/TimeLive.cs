/*
 * Destroys its own game object timeLive seconds after it starts.
 */
using UnityEngine;

public class TimeLive : MonoBehaviour
{
	[SerializeField] private float timeLive = 3f;

	private void Start()
	{
		GameObject.Destroy(this.gameObject, timeLive);
	}
}
