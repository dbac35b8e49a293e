/*
 * Base for weapon telegraphs: a shared TelegraphState field plus an abstract DoTelegraph that
 * takes an optional trigger override.
 */
using UnityEngine;

public abstract class WeaponTelegraphController : MonoBehaviour
{
    public TelegraphState state;

    public abstract void DoTelegraph(string animationOverride = null);
}
