/*
 * Button in the right-hand letter bar. It shows its letter in lower case and passes the letter to
 * the callback on click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 右边导航条 item
/// </summary>
public class SelectCityLetterItem : MonoBehaviour {

    public Button BtnSelf;
    public Text Letter;
    private string mLetter;
    private Action<string> mAction;
	
	public void Awake () {
        if (BtnSelf != null)
        {
            BtnSelf.onClick.RemoveAllListeners();
            BtnSelf.onClick.AddListener(() =>
            {
                if (mAction == null) return;
                mAction(mLetter);
            });
        }
    }

    public void Init(string rLetter, Action<string> rAction)
    {
        mLetter = rLetter;
        mAction = rAction;
        // Only the displayed text is lowered; the callback gets the key exactly as given, so it
        // still matches the page's letter dictionary.
        Letter.text = rLetter.ToLower();
    }
}
