using UnityEngine;

/// <summary>
/// The RectTransform of a UI component, as the measuring markers move their confirm buttons.
/// </summary>
public static class RectTransformExtensions
{
    public static RectTransform rectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }
}
