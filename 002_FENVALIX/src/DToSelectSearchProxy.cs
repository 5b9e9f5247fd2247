/*
 * A PureMVC proxy with no members of its own; it only passes its name and data to Proxy.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;

public class DToSelectSearchProxy : Proxy {

    public new const string NAME = "DToSelectSearchProxy";

    public DToSelectSearchProxy(string NAME = "", System.Object data = null)
        : base(NAME, data)
    {
    }
}
