/*
 * Holds one log message and its stack trace, built through Init, and Show draws both as IMGUI
 * labels, which needs an OnGUI call.
 */
using UnityEngine;

public class logdata
{
    public string output = string.Empty;
    public string stack = string.Empty;

	public static logdata Init(string o, string s)
    {
        logdata da = new logdata();
        da.output = o;
        da.stack = s;
        return da;
    }

    public void Show()
    {
        GUILayout.Label(output);
        GUILayout.Label(stack);
    }
}
