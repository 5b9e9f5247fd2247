using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Goes back from the privacy policy to About.
/// </summary>
public class PrivacyPolicyCommand : SimpleCommand
{
	public const string NAME = "PrivacyPolicyCommand";

	public override void Execute(INotification notification)
	{
		if (notification.Type == PrivacyPolicyMediator.PRIVACYPOLICY_ONBACKBTN_CLICK)
			SendNotification("ui_back_last_page");
	}
}
