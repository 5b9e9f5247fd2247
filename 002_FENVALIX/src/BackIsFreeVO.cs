/// <summary>
/// Holds a single int flag telling whether something is free.
/// </summary>
public class BackIsFreeVO
{
    public int isFree;
}
