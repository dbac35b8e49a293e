/*
 * Puts items under this object, keeping their local placement rather than their world placement.
 */
using UnityEngine;

public class ListView : MonoBehaviour
{
    public void AddItem(RectTransform item)
    {
        item.SetParent(transform, false);
    }
}
