/*
 * Connects one exposed AudioMixer parameter to a slider and to GameData. Start applies any saved
 * value to the mixer, then copies the mixer's value into the slider. OnValueChanged pushes slider
 * moves to the mixer, and SaveAudioParameterSetting stores the mixer's current value under the
 * parameter name.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioMixerParameterView : MonoBehaviour {

    public AudioMixer audioMixer;
    public string mixerParameter;
    public Slider uiSlider;

    private GameData data;


    void Start()
    {
        data = GameController.Instance.data;

        // With no saved entry, the mixer keeps its current value.
        if(data.audioParameters.TryGetValue(mixerParameter, out float value))
        {
            SetAudioMixerParameterValue(value);
        }

        SetSliderToCurrentValue();
    }

    public void SetSliderToCurrentValue()
    {
        float value;
        audioMixer.GetFloat(mixerParameter, out value);
        uiSlider.value = value;
    }

    public void OnValueChanged()
    {
        SetAudioMixerParameterValue(uiSlider.value);
    }

    private void SetAudioMixerParameterValue(float value)
    {
        audioMixer.SetFloat(mixerParameter, value);
    }

    public void SaveAudioParameterSetting()
    {
        float value;
        audioMixer.GetFloat(mixerParameter, out value);

        data.audioParameters[mixerParameter] = value;
    }
}
