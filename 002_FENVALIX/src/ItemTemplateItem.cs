/*
 * Loads a sprite from a URL, through the resource manager, into the Image on its own object; a
 * null or empty URL keeps the current sprite.
 */
using UnityEngine;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.UI;

public class ItemTemplateItem : MonoBehaviour
{
    public Image mStarIcon;

    /// <summary>
    /// 第一步：初始化
    /// </summary>
    public void Awake()
    {
        mStarIcon = this.transform.GetComponent<Image>();
    }
    public void SetImage(string picUrl)
    {
        if (!string.IsNullOrEmpty(picUrl))
        {
            QCResourceManager.Instance.SetSprite(picUrl, mStarIcon);
        }
    }
}
