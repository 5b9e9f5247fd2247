using UnityEngine;

/// <summary>
/// Base of every view (page) component. The UI manager shows and hides the view; its mediator
/// calls Init or SetData when the view_enter_event for it arrives.
/// </summary>
public class UIViewBase : MonoBehaviour
{
    public const string NAME = "UIViewBase";
    public const string EVENT_VIEW_ENTER = "view_enter_event";

    /// <summary>
    /// False keeps the view out of the back history (pop-ups, bars, overlays); pages set it in Awake.
    /// </summary>
    public bool useHistory = true;

    public virtual void Init()
    {
    }

    public virtual void Init(object data)
    {
    }

    public virtual void SetData(object data)
    {
    }
}
