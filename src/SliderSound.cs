/*
 * Copies the slider's value into the music volume every frame, so the volume follows the slider.
 */
using UnityEngine;

public class SliderSound : MonoBehaviour {

    [SerializeField] private UISlider slider;
    [SerializeField] private AudioSource musicAudioSource;

    private void Update() {
        musicAudioSource.volume = slider.sliderValue;
    }

}
