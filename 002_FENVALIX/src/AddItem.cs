/*
 * A clickable tile that runs a callback handed in later through Init; Awake takes the Button on
 * the same object and Start wires its click.
 */
using UnityEngine;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.UI;
using System;

public class AddItem : MonoBehaviour
{
    public Button Add;
    Action _action;
    /// <summary>
    /// 第一步：初始化
    /// </summary>
    void Awake()
    {
        Add = transform.GetComponent<Button>();
    }

    void Start()
    {
        if (Add != null)
        {
            Add.onClick.RemoveAllListeners();
            // Existing listeners are cleared first, and a click before Init, or after Init(null),
            // does nothing.
            Add.onClick.AddListener(() => { if (_action == null) { } else { _action(); } });
        }
    }
    public void Init(Action BtnSelf)
    {
        _action = BtnSelf;
    }
    void Update()
    {

    }
}
