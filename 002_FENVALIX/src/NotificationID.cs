/// <summary>
/// String notification keys; each value is its own constant name in lower case, so key and name
/// read the same.
/// </summary>
public class NotificationID
{
    public const string ADD_FIRST_VIEW = "add_first_view";

    public const string ON_JUMPBTN_CLICK = "on_jumpbtn_click";

    public const string ON_BACKBTN_CLICK = "on_backbtn_click";

    public const string ON_POPUP_1_CLICK = "on_popup_1_click";

    public const string ON_POPUP_2_CLICK = "on_popup_2_click";

    public const string ON_CLOCEBTN_CLICK = "on_clocebtn_click";

    public const string ADD_UPDATE_VIEW = "add_update_view";
}
