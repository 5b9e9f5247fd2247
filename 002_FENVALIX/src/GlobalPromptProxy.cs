/*
 * Named proxy for the global prompt that holds optional data and adds no behavior of its own.
 */
using UnityEngine;
using PureMVC.Patterns;

/// <summary>
/// 类名：GlobalPromptProxy.cs
/// 
/// 描述:GlobalPrompt 的Proxy层，加载数据，用以初始化界面。
/// </summary>
public class GlobalPromptProxy : PureMVC.Patterns.Proxy {

	public new const string NAME = "GlobalPromptProxy";
    public GlobalPromptProxy( string NAME="",object data=null ):base(NAME,data)

    {
		
	}
}
