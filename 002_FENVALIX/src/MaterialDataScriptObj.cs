/*
 * Asset entry wrapping a Material that can be created from Unity's Create asset menu. Its name
 * comes from the material when one is set, otherwise from this asset itself.
 */
using UnityEngine;

[CreateAssetMenu]
public class MaterialDataScriptObj : IQJObjectDataScriptObj
{
    [SerializeField]
    protected Material asset;
    public string tempName;
    /// <summary>
    /// An unset or empty tempName falls back to GetName.
    /// </summary>
    public string TempName
    {
        get
        {
            if (string.IsNullOrEmpty(tempName))
            {
                return GetName();
            }
            return tempName;
        }
        set
        {
            tempName = value;
        }
    }

    public override string GetName()
    {
        if (asset != null)
        {
            return asset.name;
        }

        return base.name;
    }

    public override Object GetAsset()
    {
        return asset;
    }

    public override void SetImage()
    {
    }

    /// <summary>
    /// A non-Material argument leaves asset null.
    /// </summary>
    public override void SetAsset(Object asset)
    {
        this.asset = asset as Material;
    }

    public override void DecorateAsset()
    {
        SetImage();
    }
}
