/*
 * Front end for showing, removing and toggling house views. ShowView converts the main JSON to
 * version 3 when needed and gives it to a fresh HouseViewLoader.
 */
using FENVALIX.House;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HouseViewManager
{
    internal void ShowView(HouseViewVO vo)
    {
        if (vo == null) return;

        List<string> result;
        // Conversion runs only when the extracted version differs from 3. A null secondary list is
        // passed as an empty array.
        const int CUR_HOUSE_VERSION = 3;
        int version = FENVALIX.House.VersionConverter.VersionConverter.ExtractVersion(vo.mainJson);
        if (version != CUR_HOUSE_VERSION)
        {
            result = FENVALIX.House.VersionConverter.VersionConverter.ConvertVersion(version,
                CUR_HOUSE_VERSION, vo.mainJson, vo.secondaryJsons?.ToArray() ?? new string[0]);
        }
        else
        {
            result = new List<string>() { vo.mainJson };
        }

        var view = HouseViewLoader.GetNewInstance();
        view.Execute(result[0], vo.onProgress, vo.onComplete);
    }

    internal void RemoveView(string houseGuid)
    {
        FENVALIX.House.HouseDataManager.instance.RemoveHouseFromScene(houseGuid);
    }

    /// <summary>
    /// bShow must have a value; calling .Value on a null bool? throws InvalidOperationException.
    /// </summary>
    internal void ToggleView(bool? bShow)
    {
        FENVALIX.House.House.instance.root.SetActive(bShow.Value);
    }
}
