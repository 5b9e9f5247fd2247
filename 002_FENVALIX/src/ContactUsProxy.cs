/*
 * PureMVC proxy with no behaviour beyond the base Proxy's name and data.
 */
using PureMVC.Patterns;

public class ContactUsProxy : Proxy {
    public const string NAME = "ContactUsProxy";

    public ContactUsProxy(string NAME = "", object data = null) : base(NAME, data) {
    }
}
