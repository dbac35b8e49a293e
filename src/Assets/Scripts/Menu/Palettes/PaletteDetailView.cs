/*
 * One palette's row in a list. Init binds the row to the selector and its palette and shows the
 * palette's name. OnClick passes the row to the selector, then lights the row's own indicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaletteDetailView : MonoBehaviour
{
    public Text paletteName;
    public Image selectedIndicator;
    public Palette palette;

    private PaletteSelectorController selector;

    public void Init(PaletteSelectorController selector, Palette palette)
    {
        this.selector = selector;
        this.palette = palette;
        paletteName.text = palette.paletteName;
    }

    public void SetSelected(bool selected)
    {
        selectedIndicator.enabled = selected;
    }

    public void OnClick()
    {
        selector.SetSelectedPalette(this);
        SetSelected(true);
    }
}
