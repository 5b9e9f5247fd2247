/// <summary>
/// Result of creating a community: just the new village id.
/// </summary>
public class BackCommunityCreatCommunityVO
{
    public string villageId;
}
