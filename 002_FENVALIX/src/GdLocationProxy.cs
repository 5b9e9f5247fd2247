using UnityEngine;

/// <summary>
/// 类名：GdLocationProxy.cs
/// 描述:GdLocation 的Proxy层，加载数据，用以初始化界面。
/// 
/// </summary>
public class GdLocationProxy : PureMVC.Patterns.Proxy {

	//注册名称
	public new const string NAME = "GdLocationProxy";
    
	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="NAME">注册名称</param>
	/// <param name="data">数据内容</param>
    public GdLocationProxy( string NAME="",object data=null ):base(NAME,data)
	{
		
	}
}
