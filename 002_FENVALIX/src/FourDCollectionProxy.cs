/*
 * Keeps the share record id from the last long-press delete or SetCurrentid call;
 * FourDCollectionCommand reads it when a collect succeeds.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FourDCollectionProxy : Proxy
{
    public new const string NAME = "FourDCollectionProxy";
    public string Currentid;
    public FourDCollectionProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }


    public void SetCurrentid(string id)
    {
        this.Currentid = id;
    }


}
