/*
 * Immutable request for a house view: main JSON, optional extra JSONs and callbacks, read by
 * HouseViewManager.ShowView.
 */
using FENVALIX.House;
using System;
using System.Collections.Generic;

public class HouseViewVO
{
    public readonly string mainJson;
    public readonly List<string> secondaryJsons;
    public readonly System.Action<float, string> onProgress;
    public readonly System.Action onComplete;
    public HouseViewVO(string json, System.Action<float, string> onProgress = null, System.Action onComplete = null,
        params string[] secondaryJsons)
    {
        mainJson = json;
        // With no extra strings, secondaryJsons stays null, and ShowView turns that null into an
        // empty array. Passing an explicit null array would throw here on Length.
        if (secondaryJsons.Length > 0)
        {
            this.secondaryJsons = new List<string>();
            this.secondaryJsons.AddRange(secondaryJsons);
        }

        this.onProgress = onProgress;
        this.onComplete = onComplete;
    }

}
