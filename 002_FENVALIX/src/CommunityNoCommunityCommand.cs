/*
 * Runs the no-community page's actions by notification type: opening and closing the house-type
 * and area option panels, going back, and opening the community creation page with the current
 * title. A panel opens by being placed flush with its parent's top edge. A selection closes it by
 * moving it its own height above that edge. The two selection handlers read whichever toggles are
 * on under the view's groups and copy the chosen label into the page. The mediator and AppProxy
 * are looked up lazily, and no case runs unless both are found.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class CommunityNoCommunityCommand : SimpleCommand
{
    public const string NAME = "CommunityNoCommunityCommand";

    /// <summary>
    /// Cached once found; a null lookup is retried on each access.
    /// </summary>
    private CommunityNoCommunityMediator _mediator;
    public CommunityNoCommunityMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunityNoCommunityMediator.NAME) as CommunityNoCommunityMediator;
            }
            return _mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }
    public override void Execute(INotification notification)
    {
        // Both lookups must succeed before any case runs.
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            case CommunityNoCommunityMediator.COMMUNITYNOCOMMUNITY_AREA_CLICK:
                // Inset 0 with size 100 puts the panel's top on the parent's top edge at 100 units
                // tall; the selection handlers later use inset -100 to lift it clear above that
                // edge.
                mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 100);
                break;
            case CommunityNoCommunityMediator.COMMUNITYNOCOMMUNITY_BACK_CLICK:
                this.SendNotification("ui_back_last_page");
                break;
            case CommunityNoCommunityMediator.COMMUNITYNOCOMMUNITY_CREATCOMMUNITY_CLICK:
                // The page is shown first, and then its data is sent carrying the current title
                // text.
                this.SendNotification("ui_show_view", "CommunityCreatCommunity", "LayerUI");
                this.SendNotification("ui_show_view_data", new UIViewVO("CommunityCreatCommunity", "LayerUI", mediator.view.Title.text));
                break;
            case CommunityNoCommunityMediator.COMMUNITYNOCOMMUNITY_HOUSEWEAR_CLICK:
                mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 100);
                break;
            case "view_enter_event":
                break;
            // Both selection types ignore the body and read toggle state straight from the view.
            case CommunityNoCommunityMediator.COMMUNITYNOCOMMUNITY_HOUSETOGGLESELECT_CLICK:
                OnselectHouse(true);
                break;
            case CommunityNoCommunityMediator.COMMUNITYNOCOMMUNITY_AREATOGGLESELECT_CLICK:
                OnselectArea(true);
                break;
        }
    }
    /// <summary>
    /// Every listed name takes the same action, so the switch only filters by name: a listed toggle
    /// that is on copies its child Label text into Housewear and closes HouseSelect. With several
    /// toggles on, the last one in hierarchy order wins. With none on, the text stays as it was and
    /// the panel stays open.
    /// </summary>
    public void OnselectHouse(bool arg)
    {
        // GetComponentsInChildren also returns a Toggle on HouseGroup itself and, by default,
        // skips inactive children.
        var myToggles = mediator.view.HouseGroup.GetComponentsInChildren<UnityEngine.UI.Toggle>();
        foreach (var dropdown in myToggles)
        {
            if (dropdown.isOn == true)
            {
                switch (dropdown.name)
                {
                    case "HouseUnlimited":
                        mediator.view.Housewear.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        // With inset -100 and size 100, the panel's top sits 100 units above the
                        // parent's top edge, so its bottom lands exactly on that edge.
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Oneresidence":
                        mediator.view.Housewear.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Tworesidence":
                        mediator.view.Housewear.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Threeresidence":
                        mediator.view.Housewear.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Fourresidence":
                        mediator.view.Housewear.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "MorethanFiveresidence":
                        mediator.view.Housewear.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Same rule as OnselectHouse, applied to the toggles under AreaGroup, the Area text and the
    /// AreaSelect panel; only the six names listed are acted on.
    /// </summary>
    public void OnselectArea(bool arg)
    {
        var myToggles = mediator.view.AreaGroup.GetComponentsInChildren<UnityEngine.UI.Toggle>();
        foreach (var dropdown in myToggles)
        {
            if (dropdown.isOn == true)
            {
                switch (dropdown.name)
                {
                    case "AreaUnlimited":
                        mediator.view.Area.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Area50below":
                        mediator.view.Area.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Area50to80":
                        mediator.view.Area.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Area80to100":
                        mediator.view.Area.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Area110to140":
                        mediator.view.Area.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                    case "Morethan140":
                        mediator.view.Area.text = dropdown.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100, 100);
                        break;
                }
            }
        }
    }
}
