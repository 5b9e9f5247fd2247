/// <summary>
/// Holds the authorization code string returned by the server.
/// </summary>
public class BackGetAuthorizationVO
{
    public string authCode;
}
