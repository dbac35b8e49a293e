/*
 * Chooses the colour palette. On Start it restores the palette named in GameData.lastPalette, or
 * falls back to the first listed palette, and publishes its lookup texture as the global shader
 * texture _PaletteTexture. PopulatePaletteList builds one list item per palette.
 * SetSelectedPalette applies a chosen item and clears the selection on the others, and SavePalette
 * copies the current name back into GameData.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PaletteSelectorController : MonoBehaviour 
{
    public ListView view;
    public GameObject paletteListItemPrefab;
    public List<Palette> palettes;

    public Palette currentPalette;

    private List<PaletteDetailView> paletteViews;
    private GameData data;

    void Start()
    {
        paletteViews = new List<PaletteDetailView>();

        data = GameController.Instance.data;

        // If several palettes share the saved name, FindPalette picks the first. An unmatched name
        // falls through to palettes[0], which throws if the list is empty.
        if(FindPalette(data.lastPalette, out currentPalette))
        {
            // nothing to do here, apply the palete
        } else
        {
            // use default palette
            currentPalette = palettes[0];
        }

        ApplyPalette(currentPalette);
    }

    public void PopulatePaletteList()
    {
        // Relies on Start having created paletteViews. Each call adds another full set of items.
        foreach(var palette in palettes)
        {
            var paletteListItem = Instantiate(paletteListItemPrefab);
            var controller = paletteListItem.GetComponent<PaletteDetailView>();
            paletteViews.Add(controller);
            controller.Init(this, palette);
            if(palette == currentPalette)
            {
                controller.SetSelected(true);
            }
            view.AddItem(paletteListItem.GetComponent<RectTransform>());
        }
    }

    public void SetSelectedPalette(PaletteDetailView view)
    {
        currentPalette = view.palette;
        ApplyPalette(view.palette);
        foreach(var v in paletteViews)
        {
            if(v != view)
            {
                v.SetSelected(false);
            }
        }
    }

    public bool FindPalette(string paletteName, out Palette palette)
    {
        palette = palettes.FirstOrDefault(x => x.paletteName == paletteName);
        return palette != null;
    }

    public void SavePalette()
    {
        data.lastPalette = currentPalette.paletteName;
    }

    private void ApplyPalette(Palette palette)
    {
        Shader.SetGlobalTexture("_PaletteTexture", palette.lookupImage);
    }
}
