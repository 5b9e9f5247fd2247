using PureMVC.Patterns;
/// <summary>
/// Named proxy for the navigation scene; it adds nothing to the base Proxy.
/// </summary>
public class NagationProxy : Proxy
{
    // Cannonical name of the Proxy
    public const string NAME = "NagationProxy";

    // Constructors
    public NagationProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
