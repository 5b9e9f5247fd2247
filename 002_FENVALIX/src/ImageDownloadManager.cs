/*
 * Downloads queued images with WWW coroutines and pushes the results into ImageCacheManager before
 * invoking each request's callback. m_startUpdate gates Update: dequeuing an item clears the flag,
 * and the flag is set again when a download finishes or when new items are added.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 图片加载器
/// </summary>
public class ImageDownloadManager : TMonoSingleton<ImageDownloadManager>{

	private bool m_startUpdate = false;											//是否开启更新
	private Queue<ImageDownLoadData> DownLoadQueue	= new Queue<ImageDownLoadData>();	//下载信息队列

    public override void Awake()
    {
        TMonoSingleton<ImageDownloadManager>.Instance = this;
    }
	
	void Update () {
		// Starts at most one download per frame, and only while the flag is set.
		if(m_startUpdate)
		{
            if (DownLoadQueue.Count > 0)
            {
                m_startUpdate = false;
                ImageDownLoadData data = DownLoadQueue.Dequeue();
                StartCoroutine(StartLoadImage(data));
            }
            else
            {
                m_startUpdate = false;
            }
        }
	}

	/// <summary>
	/// 加载图片
	/// </summary>
	public void AddDownLoad(ImageDownLoadData data)
	{
		DownLoadQueue.Enqueue(data);
		m_startUpdate = true;
	}

	/// <summary>
	/// 加载图片
	/// </summary>
	public void AddDownLoad(List<ImageDownLoadData> dataList)
	{
		for(int i=0; i<dataList.Count; i++)
		{
			DownLoadQueue.Enqueue(dataList[i]);
		}
		m_startUpdate = true;
	}

	/// <summary>
	/// 开始加载图片
	/// </summary>
	private IEnumerator StartLoadImage(ImageDownLoadData data)
	{
		// yield return www suspends the coroutine until the request completes.
		using (WWW www = new WWW(data.Url))
		{
			yield return www;

            if (string.IsNullOrEmpty(www.error))
			{
				data.ImageData = www.bytes;
				// Setting the flag lets Update start the next queued item on a following frame.
				m_startUpdate = true;

				//缓存图片
				ImageCacheManager.Instance.WriteImage(data.ImageData, data.FileName);
                ImageCacheManager.Instance.WriteTexture(data.Url, data.ModelName, www.texture);

                DebugConsole.Log("下载完成");
				// The callback gets its own ImageLoaderData, separate from the one WriteTexture
				// may have cached, with a RefCount of 1.
				data.Completed?.Invoke(true, new ImageLoaderData(data.Url, data.ModelName, www.texture));
			}
			else
			{
                // On failure the callback gets an ImageLoaderData with a null texture, and nothing
                // is cached.
                data.Completed?.Invoke(false, new ImageLoaderData(data.Url,data.ModelName,null));
				m_startUpdate = true;
			}
		}
	}
}
