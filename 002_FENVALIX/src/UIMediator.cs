/*
 * A PureMVC mediator that turns UI notifications into calls on a QCUIManager it creates itself.
 * ListNotificationInterests registers the ten names below. HandleNotification reads each
 * notification's Body and Type in the shape its case expects and forwards them. Senders must match
 * those shapes: most cases read a view or layer name from Body, and the rest cast Body to an int
 * or a Vector2. The manager is exposed through the view property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using RALNOZA.Manager.UI;
using UnityEngine;

/// <summary>
/// UI模块Mediator
/// </summary>
public class UIMediator : Mediator
{
    /// <summary>
    /// Registration name for this mediator; the constructor does not apply it, so callers pass it
    /// as mediatorName.
    /// </summary>
    public const string Name = "UIManager";
    public const string UI_ADD_LAYER = "ui_add_layer";
    public const string UI_REMOVE_LAYER = "ui_remove_layer";
    public const string UI_SET_LAYER_SIZE = "ui_set_layer_size";
    public const string UI_SHOW_VIEW = "ui_show_view";
    public const string UI_SHOW_VIEW_DATA = "ui_show_view_data";
    public const string UI_TOGGLE_VIEW = "ui_toggle_view";
    public const string UI_REMOVE_VIEW = "ui_remove_view";
    public const string UI_REMOVE_DESTROY_VIEW = "ui_remove_destroy_view";
    public const string UI_BACK_LAST_PAGE = "ui_back_last_page";
    public const string UI_CLEAR_LAYER_HISTORY = "ui_clear_layer_history";
    QCUIManager uiManager;

    public UIMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
        // uiManager is always null in a fresh instance, so each mediator gets its own manager.
        if(uiManager == null){
            uiManager = new QCUIManager();
        }
    }

    override public IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(UI_ADD_LAYER);
        list.Add(UI_REMOVE_LAYER);
        list.Add(UI_SET_LAYER_SIZE);
        list.Add(UI_SHOW_VIEW);
        list.Add(UI_SHOW_VIEW_DATA);
        list.Add(UI_TOGGLE_VIEW);
        list.Add(UI_REMOVE_VIEW);
        list.Add(UI_REMOVE_DESTROY_VIEW);
        list.Add(UI_BACK_LAST_PAGE);
        list.Add(UI_CLEAR_LAYER_HISTORY);
        return list;
    }

    override public void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case UI_ADD_LAYER:
                // Type carries the layer name and Body must unbox to int, e.g.
                // (int)UIType.LayerType.Coexist; a null Body throws.
                uiManager.AddLayer(notification.Type, (UIType.LayerType)((int)notification.Body));
                break;
            case UI_REMOVE_LAYER:
                uiManager.RemoveLayer(notification.Body as string);
                break;
            case UI_SET_LAYER_SIZE:
                // Body must be a boxed Vector2, or the cast throws.
                uiManager.SetLayerSize(notification.Type, (Vector2)notification.Body);
                break;
            case UI_SHOW_VIEW:
                // Body is the view name and Type the layer name; a non-string Body becomes null
                // through "as".
                uiManager.ShowView(notification.Body as string, notification.Type, null);
                break;
            case UI_SHOW_VIEW_DATA:
                // UIViewVO carries the view name, layer name and extra data together.
                uiManager.ShowView(notification.Body as UIViewVO);
                break;
            case UI_TOGGLE_VIEW:
                uiManager.ToggleView(notification.Body as string, notification.Type, null);
                break;
            case UI_REMOVE_VIEW:
                // Only an exact empty Type takes the name-only overload; a null Type goes to the
                // layer overload with null.
                if (notification.Type != String.Empty)
                {
                    uiManager.RemoveView(notification.Body as string, notification.Type, false);
                }
                else
                {
                    uiManager.RemoveView(notification.Body as string, false);
                }
                break;
            case UI_REMOVE_DESTROY_VIEW:
                // Unlike UI_REMOVE_VIEW, both a null and an empty Type take the name-only
                // overload, and true is passed to RemoveView.
                if (!string.IsNullOrEmpty(notification.Type))
                {
                    uiManager.RemoveView(notification.Body as string, notification.Type, true);
                }
                else
                {
                    uiManager.RemoveView(notification.Body as string, true);
                }
                break;
            case UI_BACK_LAST_PAGE:
                uiManager.PreviousPage();
                break;
            case UI_CLEAR_LAYER_HISTORY:
                uiManager.ClearHistory();
                break;
        }
    }

    /// <summary>
    /// Exposes the mediator's own manager so other code reaches the same instance the notifications
    /// drive.
    /// </summary>
    public QCUIManager view
    {
        get{ return uiManager;}
    }
}
