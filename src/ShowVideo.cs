/*
 * Plays a full-screen intro movie that input can cancel, while it loads the configured scene
 * asynchronously. After the delay t it activates the listed label objects, and each frame it shows
 * the load progress on the label as a whole percentage.
 */
using UnityEngine;
using System.Collections;

public class ShowVideo : MonoBehaviour
{
	[SerializeField] private UILabel lab;

	[SerializeField] private int scene = 1;

	[SerializeField] private float t = 0.1f;

	[SerializeField] private GameObject[] labObjs;

	[SerializeField] private Animation loadAnim;

	private AsyncOperation async;

	private void Start()
	{
		Handheld.PlayFullScreenMovie("mdlogo.mp4", Color.black,
		                             FullScreenMovieControlMode.CancelOnInput);
		StartCoroutine(LoadGame(t));
		StartCoroutine(Load());
	}

	private IEnumerator LoadGame(float time)
	{
		yield return new WaitForSeconds(time);
		foreach (var obj in labObjs)
		{
			obj.SetActive(true);
		}
	}

	private IEnumerator Load()
	{
		async = Application.LoadLevelAsync(scene);
		yield return async;
	}

	private void Update()
	{
		if (lab != null && async != null)
		{
			lab.text = (async.progress * 100).ToString("f0") + " %";	
		}
	}
}
