/*
 * Binds a Slider to a HealthController: SetHealth fills the bar to 1, then writes each
 * OnHealthChanged fraction into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthView : MonoBehaviour {

    public Slider hpBarSlider;

    public void SetHealth(HealthController health) {
        health.OnHealthChanged.AddListener(UpdateHPBar);
        hpBarSlider.value = 1.0f;
    }

    public void UpdateHPBar(float percent)
    {
        hpBarSlider.value = percent;
    }
}
