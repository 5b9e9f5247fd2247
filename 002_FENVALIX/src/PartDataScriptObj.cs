/*
 * Asset entry wrapping a GameObject, with the same naming fallback as the material entry.
 */
using FENVALIX.ObjectBuilder;
using FENVALIX.QJO.Components;
using UnityEngine;

[CreateAssetMenu]
public class PartDataScriptObj : IQJObjectDataScriptObj
{
    [SerializeField]
    private GameObject asset;

    public override string GetName()
    {
        if (asset == null)
        {
            return base.name;
        }
        return asset.name;
    }

    public override Object GetAsset()
    {
        return asset;
    }

    /// <summary>
    /// A non-GameObject argument leaves asset null.
    /// </summary>
    public override void SetAsset(Object asset)
    {
        this.asset = asset as GameObject;
    }

    public override void DecorateAsset()
    {
        SetImage();
    }
}
