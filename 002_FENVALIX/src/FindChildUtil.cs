/*
 * Finds a component by name among a transform's descendants, depth-first: each child is checked
 * before its own subtree, and the first name match decides, returning null when that node lacks T.
 */
using UnityEngine;

/// <summary>
/// 按名字在子孙节点中查找组件
/// </summary>
public static class FindChildUtil
{
    /// <summary>
    /// 深度优先查找名为 name 的子孙节点上的 T，找不到时返回 null
    /// </summary>
    public static T FindChild<T>(Transform parent, string name) where T : Component
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child.GetComponent<T>();
            }
            T found = FindChild<T>(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
