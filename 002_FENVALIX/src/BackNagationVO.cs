/*
 * Holds an empty class, plus ShowNagationVO, which pairs an active flag with a NagationTab, both
 * set through its constructor.
 */
using UnityEngine;

public class BackNagationVO
{
	public BackNagationVO() {}
}

public class ShowNagationVO
{
    public NagationTab CurrentTab;
    public bool Activeing;
    public ShowNagationVO(bool activeing, NagationTab currentTab)
    {
        Activeing = activeing;
        CurrentTab = currentTab;
    }
}
