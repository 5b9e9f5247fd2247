/// <summary>
/// Holds a latitude and longitude pair as doubles, both defaulting to 0.
/// </summary>
public class NavMapVO
{
    public double latitude;
    public double longitude;
}
