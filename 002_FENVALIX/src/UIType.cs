/// <summary>
/// Shared UI constants: the names of the nine UI layers, plus enums for a layer's mask style, how
/// panels on a layer relate (mutually exclusive, coexisting, or a single panel) and a window's
/// form. UIMediator casts an int notification body to LayerType when adding a layer.
/// </summary>
public class UIType
{
    //各层名字
    public const string LAYER_BACKGROUND = "LayerBackground";
    public const string LAYER_CONTENT = "LayerContent";
    public const string LAYER_POPUP = "LayerPopup";
    public const string LAYER_UI = "LayerUI";
    public const string LAYER_TOP = "LayerTop";
    public const string LAYER_DEBUG = "LayerDebug";
    public const string LAYER_TRUE_SCREEN = "LayerTrueScreen";
    public const string LAYER_NAGATION = "Layernagation";
    public const string LAYER_UPDATE = "Layerupdate";


    /// <summary>
    /// 层级安全遮罩类型
    /// </summary>
    public enum LayerColliderMode
    {
        None,
        Transparent,
        Translucent,
        Opaque,
    }

    /// <summary>
    /// 层级管理模式
    /// </summary>
    public enum LayerType
    {
        Mutex, //互斥的层级,互斥层级的面板不可同时存在
        Coexist, //共存的层级,共存层级的面板可同时存在
        Unique, //层级使用唯一的面板
    }

    /// <summary>
    /// 窗口形态
    /// </summary>
    public enum WindowType
    {
        Normal = 0,
        Fixed = 1,
        PopUp = 2,
    }
}
