/*
 * A PureMVC Proxy with a name and optional data, nothing more.
 */
using System;
using PureMVC.Patterns;

public class ChangeTelProxy : Proxy {

    public new const string NAME = "ChangeTelProxy";

    public ChangeTelProxy(string NAME = "", Object data = null) : base(NAME, data) {

    }
}
