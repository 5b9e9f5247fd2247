/*
 * Carries the entered save title and cover Url from SavePanelPage to SavePanelCommand.
 */
using UnityEngine;

public class SaveDtaVO
{
    public string data;
	public string Url;
}
