/*
 * Keeps one multicast delegate of QCEvent listeners for each key of T and invokes it on dispatch.
 * Adding to a key that is already present chains the listener onto its delegate, so a listener
 * added twice runs twice. The removal overloads drop one listener, every listener of one key, or
 * every key. A key whose chain becomes empty is either removed or left mapped to null, which is
 * why Dispatcher checks for null.
 */
using RALNOZA.Event;
using System;
using System.Collections.Generic;

/// <summary>
/// 使用方法： 
///1.建一个表示状态的枚举
///2.在类中实例化对象EventDispatcher<表示状态的枚举>,
///3.监听事件 addEventListener ，下发事件 Dispatcher
/// </summary>
/// <typeparam name="T"> 枚举</typeparam>
public class EventDispatcher<T>
{
    //轮询事件中心
    private Dictionary<T,Action<QCEvent>> actionRoom = new Dictionary<T, Action<QCEvent>>();

    /// <summary>
    /// 添加监听事件
    /// </summary>
    /// <param name="status"></param>
    /// <param name="listener"></param>
    public void AddEventListener(T status, System.Action<QCEvent> listener)
    {
        if (actionRoom.ContainsKey(status))
            actionRoom[status] += listener;
        else
            actionRoom.Add(status, listener);
    }

    public void AddEventListener(Dictionary<T, Action<QCEvent>> listener)
    {
        foreach (T item in listener.Keys)
        {
            AddEventListener(item,listener[item]);
        }
    }

    /// <summary>
    /// 删除事件
    /// </summary>
    /// <param name="status"></param>
    /// <param name="listener"></param>
    public void RemoveEventListener(T status, System.Action<QCEvent> listener)
    {
        if (actionRoom.ContainsKey(status))
        {
            actionRoom[status] -= listener;
            if(actionRoom[status]==null)
            {
                actionRoom.Remove(status);
            }
        }
    }

    /// <summary>
    /// 删除状态类型的所有回调，彻底删除该类型
    /// </summary>
    /// <param name="status"></param>
    public void RemoveEventListener(T status, bool isRemove = true)
    {
        if (!actionRoom.ContainsKey(status))
            return;
        // Subtracting a delegate from itself yields null, so this loop ends after one pass; with
        // isRemove false the key stays, mapped to null.
        while (actionRoom[status] != null)
        {
            actionRoom[status] -= actionRoom[status];
        }
        //彻底删除该类型
        if (isRemove)
        {
            actionRoom.Remove(status);
        }
    }

    /// <summary>
    /// 清除所有监听者
    /// </summary>
    public void RemoveEventListener()
    {
        // Keys are copied into a list first because the loop writes to the dictionary.
        foreach (T key in new List<T>(actionRoom.Keys))
        {
            RemoveEventListener(key, false);
        }
        actionRoom.Clear();
    }

    public void Dispatcher(T status, QCEvent eve)
    {
        if (!actionRoom.ContainsKey(status))
            return;
        if (actionRoom[status] == null)
            return;
        // A listener that throws stops the rest of that key's chain, and the exception is dropped
        // without any report.
        try
        {
            actionRoom[status](eve);
        }
        catch (Exception)
        {
        }
    }
}
