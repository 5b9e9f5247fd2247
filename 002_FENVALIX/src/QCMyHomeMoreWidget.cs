/*
 * Implements a toggleable "more" panel. Init wires the close button and hides the panel. Every
 * successful Show call dispatches the new visibility, so the "more" button's selection state
 * follows the panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class QCMyHomeMoreWidget : MonoBehaviour
{

	public void Init ()
	{
		// Close Button
		var closeBtn = transform.Find ("Button_Close").GetComponent<Button> ();
		closeBtn.onClick.AddListener (() => { OnCloseClick (); });

		// Hiding here also dispatches a false selection state during Init.
		Show (false);
	}

	public void ToggleShow ()
	{
		Show (!IsShow ());
	}

    /// <returns><c>true</c>, if show was set, <c>false</c> otherwise.</returns>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
	public bool Show (bool isShow)
	{
		// Unity's overloaded equality treats a destroyed object as null, so this returns false
		// without dispatching.
		if (gameObject == null) {
			return false;
		}

		if (gameObject) {
			gameObject.SetActive (isShow);
		}

		RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch ("QCHomeUIMediator_UPDATE_MORE_BTN_SELECT_STATE",isShow);
        return true;
	}

	public bool IsShow ()
	{
		if (gameObject) {
			return gameObject.activeSelf;
		}

		return false;
	}


	void OnCloseClick ()
	{
		Show (false);
	}

}
