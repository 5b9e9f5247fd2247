/*
 * Named proxy holding optional data; adds nothing to the base proxy.
 */
using UnityEngine;

public class FriendsDataProxy : PureMVC.Patterns.Proxy {

	public new const string NAME = "FriendsDataProxy";
    public FriendsDataProxy( string NAME="",object data=null ):base(NAME,data)
	{
		
	}
}
