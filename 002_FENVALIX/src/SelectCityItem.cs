/*
 * One row of the city list. It shows the city name, and shows the initial-letter header only when
 * the row is the first city under that letter. Clicking the row passes its City to the callback
 * given in Init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选择城市的Item,展示英文首字母、城市名
/// </summary>
public class SelectCityItem : MonoBehaviour {

    public Text LetterText;
    public Text Name;
    public Button BtnSelf;
    private City mData;
    private bool mIsFirst;
    private Action<City> mAction;

	private void Awake () {
		if (BtnSelf != null) {
            // Clears earlier listeners so that one click triggers the callback once.
            BtnSelf.onClick.RemoveAllListeners();
            BtnSelf.onClick.AddListener(() =>
            {
                // Clicks before Init are ignored because no city is bound yet.
                if(mData != null)
                {
                    mAction?.Invoke(mData);
                }
            });
        }
	}
	
    /// <summary>
    /// 初始化方法
    /// </summary>
    /// <param name="rData"> City 对象 </param>
    /// <param name="rIsFirst"> 是否是该首字母的第一个</param>
    /// <param name="rAction"></param>
    public void Init(City rData,bool rIsFirst,Action<City> rAction)
    {
        mData = rData;
        mIsFirst = rIsFirst;
        mAction = rAction;

        // The header shows City.sort, the city's grouping letter; other rows hide it so each
        // letter appears once.
        if (rIsFirst)
        {
            LetterText.gameObject.SetActive(true);
            LetterText.text = rData.sort;
        }
        else
        {
            LetterText.gameObject.SetActive(false);
        }
        Name.text = rData.GetName();
    }
}
