/*
 * Links a volume slider to GlobalData's shared volume and shows the value in this Text with two
 * decimals, so 0.5 appears as "0.50".
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class SettingsVolume : MonoBehaviour
{
    Text sliderValue;
    public GameObject slider;

    void Start()
    {
        // The label is fetched before the slider is set, because setting the slider may raise the
        // change event that writes the label.
        sliderValue = GetComponent<Text>();
        slider.GetComponent<Slider>().value = GlobalData.Instance.musicVolume;
    }

    void Update()
    {
    }

    public void OnSliderValueChanged(float value)
    {
        GlobalData.Instance.musicVolume = value;
        sliderValue.text = value.ToString("0.00");
    }
}
