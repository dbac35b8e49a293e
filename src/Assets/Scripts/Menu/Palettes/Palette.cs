/*
 * Asset describing a colour palette: its name, unlock score, lookup texture and material.
 */
using UnityEngine;

[CreateAssetMenu(menuName="Palette")]
public class Palette : ScriptableObject
{
    public bool isUnlocked;
    public int unlockAtScore;
    public string paletteName;
    public Texture2D lookupImage;
    public Material paletteMaterial;
}
