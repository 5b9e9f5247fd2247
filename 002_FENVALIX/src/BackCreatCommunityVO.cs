/// <summary>
/// Result of creating a community, holding only the village id.
/// </summary>
public class BackCreatCommunityVO
{
    public string villageId;
}
