/// <summary>
/// Details of one community house entry: location, room count, area, picture URL and an int stored
/// flag.
/// </summary>
public class BackCommunityInfoVO
{
    public string name;
    public string addrFullInfo;
    public double longitude;
    public double latitude;
    public int roomNum;
    public double area;
    public string housePicUrl;
    public int isStore;
}
