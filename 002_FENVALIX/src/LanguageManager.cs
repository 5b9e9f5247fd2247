/*
 * Looks up a Text's string in the language sheet and appends it when absent. It then gives the
 * object a QCText whose ID is the row index plus GlobCfg.starindex (row 3 gives ID 103), and sets
 * the font loaded from "Font/NotoSansCJKsc-Regular".
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;

public static class LanguageManager
{
    public static void SetTexCfg(Text textcomponent)
    {
        if (string.IsNullOrEmpty(textcomponent.text) || textcomponent.text == string.Empty)
        {
            return;
        }

        int cfgvalue = ExcelHelper.FindInExcel(textcomponent.text);
        if (cfgvalue != -1)
        {//find
            var qctext = textcomponent.gameObject.GetComponent<QCText>();
            if (qctext == null)
            {
                qctext = textcomponent.gameObject.AddComponent<QCText>();
            }

            textcomponent.font = QCResourceManager.Load<Font>("Font/NotoSansCJKsc-Regular");

            qctext.ID = cfgvalue + GlobCfg.starindex;
        }
        else
        {
            Debug.LogError("添加失败"+textcomponent.text);
        }
    }
}
