/*
 * Registers an empty PureMVC proxy for the save panel, passing the constructor's NAME argument
 * (empty by default) to the base Proxy.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class SavePanelProxy : Proxy 
{
		#region Constants
		/// <summary>
		/// 用于注册ID使用
		/// </summary>
		public new const string NAME = "SavePanelProxy"; //代理实例名字
		#endregion
		#region Constructors
		
		public SavePanelProxy( string NAME = "",object data = null) : base(NAME,data)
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
