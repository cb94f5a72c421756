/*
 * Destroys the projector when the SliderQuality slider reads below 0.5 at start, and activates it
 * otherwise.
 */
using UnityEngine;

public class ProjectorActivator : MonoBehaviour 
{
	[SerializeField] private Transform projector;

	private void Start()
	{
		if (GameObject.Find("SliderQuality").GetComponent<UISlider>().sliderValue < 0.5f)
		{
			Destroy(projector.gameObject);
		}
		else
		{
			projector.gameObject.SetActive(true);
		}
	}
}
