using UnityEngine;

/// <summary>
/// 图片缓存类
/// </summary>
public class ImageLoaderData{
 
	private float _realyTime;				//时间
	private const float MINLIFETIME = 10f;	//最小的缓存10秒

	/// <summary>
	/// Starts with a count of 1, since the creator holds one reference.
	/// </summary>
	public ImageLoaderData(string rUrl,string rModelName,Texture2D rTexture){
		RefCount	= 0;
		Url			= rUrl;
		ModelName	= rModelName;
		Texture 	= rTexture;
        AddRefrence();
	}
	/// <summary>
	/// 模块名
	/// </summary>
	public string ModelName { get; set; }
	/// <summary>
	/// 文件名
	/// </summary>
	public string Url{ get; set; }
	/// <summary>
	/// 引用计数
	/// </summary>
	public int RefCount  { get; set; }
	/// <summary>
	/// 资源
	/// </summary>
	public Texture2D Texture{ get; set; }

	/// <summary>
	/// 是否已经不使用
	/// </summary>
	public bool IsUnused
    {
        // Unused only when nothing holds a reference and at least 10 seconds have passed since the
        // last AddRefrence.
        get
        {
            return RefCount <= 0 && Time.time >= _realyTime + MINLIFETIME; 
        }
    }
	/// <summary>
	/// 增加引用计数
	/// </summary>
	public void AddRefrence(){
		_realyTime = Time.time;
		RefCount++; 
	}
   
	/// <summary>
	/// 回收
	/// </summary>
	public void Recovery(){
		RefCount--;
		if(RefCount < 0)
			RefCount = 0;
	}

	/// <summary>
	/// 释放资源
 	/// </summary>
	public void Release(){
		RefCount = 0;
		Texture = null;
	}
}
