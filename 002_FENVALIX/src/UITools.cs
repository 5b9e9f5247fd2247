using UnityEngine;

/// <summary>
/// Unity layers a UI object can be put on.
/// </summary>
public enum ELayer
{
    UI = 5,
}

/// <summary>
/// UI helpers.
/// </summary>
public static class UITools
{
    /// <summary>
    /// Puts child under parent, keeping its local position, rotation and scale, on the given layer.
    /// </summary>
    public static GameObject AddChild(RectTransform parent, GameObject child, ELayer layer)
    {
        child.transform.SetParent(parent, false);
        child.layer = (int)layer;
        return child;
    }
}
