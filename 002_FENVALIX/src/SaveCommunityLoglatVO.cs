/// <summary>
/// Coordinates of the chosen community, written by CommunitySelectListCommand on selection.
/// </summary>
public class SaveCommunityLoglatVO
{
    public double longitude;
    public double latitude;
    public SaveCommunityLoglatVO() { }

}
