/*
 * Bundles a view name, its layer name and any extra data into one object, sent as the Body of
 * UI_SHOW_VIEW_DATA to UIMediator.
 */
using System;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// UI模块View启动时传入的数据模型
/// </summary>
public class UIViewVO
{
    public string viewName = String.Empty; //View名字
    public string layerName = String.Empty; //层级名字
    public System.Object data; //额外数据

    public UIViewVO(string viewName, string layerName, object data)
    {
        this.viewName = viewName;
        this.layerName = layerName;
        this.data = data;
    }
}
