/*
 * Compares the local version with one fetched from the server when the page starts. Start
 * dispatches a run request to FlowManager and launches CheckVersion. That coroutine reads the
 * local version file, through WWW on devices and from disk in the macOS editor. It then downloads
 * the server's version file, splits both files on '|' and compares their second fields. If they
 * differ, the Update view is requested; if they match, or the local file has fewer than two
 * fields, nothing more happens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using System.Collections;
using System.IO;

/// <summary>
/// FileName: CheckUpdatePage.cs
/// </summary>
public class CheckUpdatePage : UIViewBase
{
    public const string NAME = "CheckUpdate";

    string[] localvs;

    string versionpath = "/base/version/Version.txt";
    string localvesionpath = "Version/version.txt";

    public CheckUpdatePage() { }
    public void Awake()
    {

    }

    public void Start()
    {
        QCMessageManager.instance.Dispatch("FlowManager", "runcommand_run");
        StartCoroutine(CheckVersion());
        
    }

    IEnumerator CheckVersion()
    {
        if(Application.platform != RuntimePlatform.OSXEditor)
        {
            WWW localwww = new WWW(FilesPathUtil.PathURL + localvesionpath);
            yield return localwww;
            string localconect = localwww.text;
            localvs = localconect.Split('|');
        }
        else
        {
            // In the editor only the first line of the file is used.
            localvs = ReadFlie(Application.streamingAssetsPath + "/" + localvesionpath)[0].Split('|');
        }



        WWW serverwww = new WWW(ToolHelp.GetTextruePath(versionpath));
        yield return serverwww;
        string servertconnect = serverwww.text;
        string[] servervs = servertconnect.Split('|');
        if (localvs.Length > 1)
        {
            // For example, local "a|3" and server "a|4" compare "3" with "4", which differ, so the
            // Update view is shown.
            if (localvs[1].Equals(servervs[1]) == false)
            {
                QCMessageManager.instance.Dispatch("ui_show_view", "Update");
            }
            else
            {
                yield break;
            }

        }

    }
    string[] ReadFlie(string path)
    {
        String[] lines = File.ReadAllLines(path);
        return lines;
    }

    public override void SetData(object data)
    {

    }
}
