/*
 * Registers an empty proxy under the name it is given; it adds no behaviour to Proxy.
 */
using PureMVC.Patterns;

public class NewFriendSearchProxy : Proxy {
    public new const string NAME = "NewFriendSearchProxy";

    public NewFriendSearchProxy (string NAME = "", object data = null) : base (NAME, data) { }
}
