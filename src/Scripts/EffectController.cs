/*
 * Removes its own GameObject when DestroyEffect is called.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{
    public void DestroyEffect()
    {
        Destroy(this.gameObject);
    }
}
