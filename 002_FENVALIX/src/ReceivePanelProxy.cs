/*
 * Registers an empty PureMVC proxy under a name for the receive popup; it keeps only what the base
 * Proxy stores.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ReceivePanelProxy : Proxy 
{
		#region Constants
		/// <summary>
		/// 用于注册ID使用
		/// </summary>
		public new const string NAME = "ReceivePanelProxy"; //代理实例名字
		#endregion
		#region Constructors
		
		public ReceivePanelProxy( string NAME = "",object data = null) : base(NAME,data)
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
