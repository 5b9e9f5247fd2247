/*
 * Makes the Toggles under a parent act as tabs: one stays on, and switching tabs reports the
 * selected Toggle's GameObject name to the caller.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

public class TabBar : MonoBehaviour
{
    /// <summary>
    /// 监听toggle回调
    /// </summary>
    System.Action<string> mToggleChangeCallBack;

    Toggle[] mToggles;

    public TabBar()
    {
    }

    public void InitTab(GameObject togParentGb, System.Action<string> callBack, int activeIdx = 0)
    {
        mToggleChangeCallBack = callBack;

        // Adds a new ToggleGroup to the parent; allowSwitchOff false means a tab cannot be turned
        // off by clicking it again.
        ToggleGroup tabBar = togParentGb.AddComponent<ToggleGroup>();
        tabBar.allowSwitchOff = false;

        // Tab order, and so activeIdx, follows GetComponentsInChildren, which includes the parent
        // itself if it has a Toggle.
        mToggles = togParentGb.transform.GetComponentsInChildren<Toggle>();
        int idx = 0;
        foreach (Toggle _item in mToggles)
        {
            // isOn is set before the listener is added, so the initially active tab does not fire
            // the callback.
            _item.isOn = (idx == activeIdx);
            _item.group = tabBar;
            _item.onValueChanged.AddListener((bool ifSelect) =>
            {
                // Only the tab being switched on reports; the one being switched off is ignored.
                if (ifSelect)
                {
                    OnToggleValueChanged(_item);
                }
            });
            idx++;
        }
    }

    void OnToggleValueChanged(Toggle item)
    {
        if (mToggleChangeCallBack == null)
        {
        }
        else
        {
            mToggleChangeCallBack(item.name);
        }
    }
}
