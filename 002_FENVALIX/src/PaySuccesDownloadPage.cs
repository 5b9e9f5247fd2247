/*
 * Empty UIViewBase subclass: Awake, Start, Init and SetData contain no code.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA;

public class PaySuccesDownloadPage : UIViewBase
{
    public new const string NAME = "PaySuccesDownload";
    public void Awake()
    {

    }

    public void Start()
    {

    }

	public override void Init()
	{
    
	}

	public override void SetData( object data )
	{

	}

}
