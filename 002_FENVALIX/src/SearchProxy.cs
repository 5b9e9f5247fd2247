/*
 * Declares a named PureMVC proxy for search with no behaviour of its own; friend searching in
 * SearchCommand uses QiFriendsProxy instead.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using FENVALIX.House;
using FENVALIX;


public class SearchProxy : Proxy 
{
	#region Constants
	/// <summary>
	/// 用于注册ID使用
	/// </summary>
	public new const string NAME = "SearchProxy"; //代理实例名字
	#endregion
	#region Constructors
		
    public SearchProxy( string NAME = "",object data = null) : base(NAME,data)
    {			
			
    }

    #endregion

    #region Public Methods
    #endregion
    #region Private Methods
    #endregion
    #region Event Handlers
    #endregion
}
