/*
 * Page view derived from UIViewBase whose Unity callbacks and its Init and SetData overrides all
 * have empty bodies.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class TemplatePage : UIViewBase
{
    public const string NAME = "Template";

    public TemplatePage()
    {

    }

    public void Awake()
    {

    }

    public void Start()
    {

    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
        
    }
}
