/*
 * Splash page that accumulates frame time in Update and, once at least 2.99 seconds have passed,
 * loads "MainScene" by name. Start resets the timer to zero. The flag makes the load fire a single
 * time even if more frames run before the scene changes.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Main;
using System;
using Google.ProtocolBuffers;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.SceneManagement;

public class StartPage : UIViewBase
{
    #region 常量
    public new const string NAME = "Start";
    #endregion
    #region 构造函数
    #endregion
    #region 公开变量
    public double timeNum;
    #endregion
    #region 私有变量
    bool flag = true;
    #endregion

    #region 方法
    public void Awake()
    {

    }

    // Use this for initialization
    public void Start()
    {
        timeNum = 0;
    }

    // Update is called once per frame
    public void Update()
    {
        timeNum += Time.deltaTime;

        // Without clearing the flag, every later frame would call LoadScene again.
        if (flag)
        {
            if (timeNum >= 2.99)
            {
                flag = false;
                //切换到主场景
                SceneManager.LoadScene("MainScene");
            }
        }


    }

    #region 继承方法

    public override void Init() { }

    public override void SetData(System.Object data)
    {
    }

    #endregion

    #region 私有方法
    #endregion

    #region 回调方法
    #endregion
    #endregion
    #region 公有方法
    #endregion
}
