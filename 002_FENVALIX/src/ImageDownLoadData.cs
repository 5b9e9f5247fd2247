using System;
using UnityEngine;

/// <summary>
/// Holds the url, file name and completion callback for one queued download; ImageData is filled
/// after a successful fetch.
/// </summary>
public class ImageDownLoadData{
	public ImageDownLoadData(Action<bool,ImageLoaderData> rAction)
	{
		Completed = rAction;
	}
	/// <summary>
	/// 模块名称
	/// </summary>
	public string ModelName { get; set;}
	/// <summary>
	/// 图片地址
	/// </summary>
	public string Url { get; set;}
	/// <summary>
	/// 图片数据
	/// </summary>
	public byte[] ImageData { get; set;}
	/// <summary>
	/// 文件名
	/// </summary>
	public string FileName { get; set;}
    /// <summary>
    /// 加载完后的回调
    /// </summary>
    public Action<bool,ImageLoaderData> Completed { get; private set;}
}
