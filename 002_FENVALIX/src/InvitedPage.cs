/*
 * Unity view for the invite popup. Awake looks up two buttons by child path under this transform,
 * and Start, for each one that was found, adds a listener that calls the matching private click
 * method.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// MVC
/// </summary>
public class InvitedPage : UIViewBase
{
    public new const string NAME = "Invited";
    private Button Cancle_Btn;
    private Button Invited_Btn;
    public InvitedPage()
    {

    }
    public void Awake()
    {
        Cancle_Btn = transform.Find(NAME).GetComponent<Button>();
        Invited_Btn = transform.Find("Cancle").GetComponent<Button>();
    }
    public void Start()
    {
        if (Cancle_Btn != null)
        {
            // The listener is a lambda, so RemoveListener(Cancle_Click) would not match it and
            // could not take it off again.
            Cancle_Btn.onClick.AddListener(() =>
            {
                Cancle_Click();
            });
        }
        if (Invited_Btn != null)
        {
            Invited_Btn.onClick.AddListener(() =>
            {
                Invited_Click();
            });
        }
    }
    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
    private void Cancle_Click()
    {

    }
    private void Invited_Click()
    {

    }
}
