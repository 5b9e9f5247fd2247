using FENVALIX.QJO.View;
using UnityEngine;

/// <summary>
/// Base for asset records: each holds an asset, a thumbnail sprite and a version string, and
/// subclasses decide what kind of asset is stored.
/// </summary>
public abstract class IQJObjectDataScriptObj : ScriptableObject, IQJObjectData
{
    [SerializeField]
    protected string version = "0";

    /// <summary>
    /// Thumbnail image for object
    /// </summary>
    [SerializeField]
    public Sprite image;

    public Sprite GetThumbnailImage()
    {
        return image;
    }

    public void SetThumbnail(Sprite image)
    {
        this.image = image;
    }

    /// <summary>
    /// Attempts to update its own version if needed
    /// </summary>
    /// <returns>True if updates are made</returns>
    public virtual bool UpdateData() { return false; }

    public abstract string GetName();
    public abstract Object GetAsset();
    public virtual void SetImage() { }
    private void AssignImage()
    {
        SetImage();
    }
    private void Decorate()
    {
        DecorateAsset();
    }
    public abstract void DecorateAsset();
    public abstract void SetAsset(Object asset);
}
