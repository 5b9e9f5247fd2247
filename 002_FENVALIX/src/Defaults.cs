/// <summary>
/// Empty holder class with no members.
/// </summary>
public class Defaults
{
}
