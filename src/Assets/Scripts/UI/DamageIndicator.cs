/*
 * Fires the Damaged trigger on this object's Animator each time the nearest parent
 * HealthController reports damage.
 */
using UnityEngine;

public class DamageIndicator : MonoBehaviour {

	public void Start () {
        GetComponentInParent<HealthController>().OnDamaged.AddListener(ShowDamage);
	}

    public void ShowDamage() {
        GetComponent<Animator>().SetTrigger("Damaged");
    }

}
