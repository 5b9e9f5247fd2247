/*
 * Shows a tip at the bottom of a list. SetState stores the status and writes matching text into
 * the first child Text, including an inactive one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 列表末尾的上拉加载提示：按状态显示提示文字（None 时不显示）
/// </summary>
public class LoopItemLoading : MonoBehaviour
{
    public ELoadingTipStatus state = ELoadingTipStatus.None;

    public void SetState(ELoadingTipStatus status)
    {
        state = status;
        Text tip = GetComponentInChildren<Text>(true);
        // With no Text child, only the state is stored.
        if (tip == null)
        {
            return;
        }
        switch (status)
        {
            case ELoadingTipStatus.None:
                tip.text = string.Empty;
                break;
            case ELoadingTipStatus.WaitRelease:
                tip.text = "松开加载更多";
                break;
            case ELoadingTipStatus.WaitLoad:
                tip.text = "加载中...";
                break;
        }
    }
}
