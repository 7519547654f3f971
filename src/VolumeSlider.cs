/*
 * Sets the global AudioListener volume every frame from a UI slider, which starts at full.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeSlider : MonoBehaviour
{
        public Slider sounds;
	public static float mysound;
	
    void Start()
    {
		sounds.value = sounds.maxValue;
	}


	void Update()
    {
		mysound = sounds.value;
		AudioListener.volume = mysound;
	}
}
