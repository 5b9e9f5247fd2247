/*
 * Guide screen with an enter button, a skip button and a row of page-indicator dots. Awake wires
 * both buttons to dispatch StartGuideMediator click events with an empty sender. It also collects
 * the Image of each child under "Bottom", in child order, as the dots. ShowSpot, called from the
 * mediator's CHANGE handler, resets every dot to the default colour and then colours the selected
 * one.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager.Resource;

using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// UI文件
/// </summary>
public class StartGuidePage : UIViewBase
{
    #region 常量
    public new const string NAME = "StartGuide";
    #endregion
    #region 构造函数

    #endregion
    #region 公开变量

    #endregion
    #region 私有变量
    Button enter;
    Button JumpBtn;
    System.Collections.Generic.List<Image> images;
    #endregion

    #region 方法
    private void Awake()
    {
        useHistory = false;
        images = new System.Collections.Generic.List<Image>();
        enter = transform.Find("content/Guide3/Enter").GetComponent<Button>();
        enter.onClick.AddListener(OnEnterBtnClick);

        JumpBtn = transform.Find("Jump").GetComponent<Button>();
        JumpBtn.onClick.AddListener(OnJumpBtnClick);
        // Dot order follows the hierarchy order under Bottom; images[0] is the first child.
        for (int i = 0; i < transform.Find("Bottom").childCount; i++)
        {
            images.Add(transform.Find("Bottom").GetChild(i).GetComponent<Image>());
        }
    }

    void OnJumpBtnClick()
    {
        QCMessageManager.instance.Dispatch(StartGuideMediator.JUMP_CLICK, null, string.Empty);
    }

    void OnEnterBtnClick()
    {
        QCMessageManager.instance.Dispatch(StartGuideMediator.ENTER_CLICK, null, string.Empty);
    }

    #region 继承方法

    public override void Init() { }

    public override void SetData(System.Object data)
    {
    }

    #endregion

    #region 私有方法
    public void ShowSpot(int numSpot)
    {
        ReshAllSpot();
        // numSpot is 1-based, so 1 colours images[0]. Zero or a value above the dot count throws.
        // The 0–255 components are scaled by dividing by 255, for example 128 gives about 0.502.
        images[numSpot - 1].color = new Color(2, 128, 131, 255) / 255;
    }

    void ReshAllSpot()
    {
        for (int i = 0; i < images.Count; i++)
        {
            images[i].color = new Color(216, 216, 216, 255) / 255;
        }
    }
    #endregion


    #region 回调方法
    #endregion
    #endregion
    #region 公有方法
    #endregion

}
