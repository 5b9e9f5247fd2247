/// <summary>
/// Measuring-tools overlay of the home viewer. Like the other overlay pages it remembers the page it
/// covers (pageName), which QCHomeUICommand sets when the QCHomeUIScaleToolsPage state is entered.
/// </summary>
public class QCHomeUIScaleToolsPage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUIScaleTools";
    public QCHomeUIPage pageName;

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
