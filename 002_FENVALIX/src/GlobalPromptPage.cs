/*
 * Shows short tip messages using a pool of copies of Template parented under TipsRoot. ShowTips
 * takes a free or new item from GetItem, sets its text and plays its DOTween animation. When that
 * animation completes, the item fades out after a two-second hold and is deactivated, which
 * returns it to the pool. CloseTips hides every active item tagged with a given module name at
 * once. The pool list only grows, and an entry counts as free exactly when its object is inactive.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class GlobalPromptPage : UIViewBase
{
    public const string NAME = "GlobalPrompt";

    public RectTransform TipsRoot;
    public GameObject Template;

    //  动态创建的提示物件列表
    private List<PromptTweenerInfo> PromptCacheList = new List<PromptTweenerInfo>();

    public void Awake()
    {
        useHistory = false;
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    public override void Init()
    {

    }

    /// <summary>
    /// 界面Set数据
    /// </summary>
    public override void SetData(object data)
    {

    }

    public void ShowTips(string rContent, string rModuleName)
    {
        bool _IsNew;
        PromptTweenerInfo _pInfo = GetItem(rModuleName, out _IsNew);

        if(_pInfo == null)
        {
            return;
        }

        if(_pInfo.TweenObject == null)
        {
            return;
        }

        _pInfo.Content.text = rContent;

        // A reused item may have faded to zero, so the start delay and the alpha are reset before
        // replaying.
        _pInfo.TweenAnimation.delay = 0;
        _pInfo.CGroup.alpha = 1;

        //  始终使用新的AddListener行为，所以此处清除所有之前的缓存行为。
        _pInfo.TweenAnimation.onComplete.RemoveAllListeners();
        _pInfo.TweenAnimation.onComplete.AddListener(delegate ()
        {
            // After a 2 s hold, the CanvasGroup fades linearly to 0 over 0.15 s, then the scale is
            // reset and the object hidden. The tweener is kept so CloseTips can finish it.
            _pInfo.CanvasTweener = _pInfo.CGroup.DOFade(0, 0.15f).SetDelay(2).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                _pInfo.TweenObject.transform.localScale = Vector3.one;
                _pInfo.TweenObject.SetActive(false);
            }).Play();
        });

        _pInfo.TweenObject.transform.localScale = Vector3.one;
        _pInfo.TweenObject.SetActive(true);

        //  如果是新物件，取用Play行为，否则取Restart行为

        if (_IsNew)
        {
            // A pooled item has already run its animation once, so it is restarted from the
            // beginning instead of just played.
            _pInfo.TweenAnimation.DOPlay();
        }

        else
        {
            _pInfo.TweenAnimation.DORestart(true);
        }
    }

    //  获得一个空闲的物件，或者重新创建一个新的
    private PromptTweenerInfo GetItem(string rModuleName, out bool rIsNew)
    {
        rIsNew = true;

        //  检索空闲物件 , 存在空闲物件
        for (int i = 0; i < PromptCacheList.Count; i++)
        {
            // The first inactive entry is taken and retagged with the caller's module name, so
            // CloseTips matches its new owner.
            if (PromptCacheList[i].TweenObject.activeSelf == false)
            {
                rIsNew = false;

                PromptCacheList[i].ModuleName = rModuleName;

                return PromptCacheList[i];
            }
        }

        //  重新创建新物件
        GameObject _Object = UITools.AddChild(TipsRoot, Object.Instantiate(Template), ELayer.UI);
        PromptTweenerInfo _newPInfo = new PromptTweenerInfo()
        {
            ModuleName = rModuleName,
            TweenObject = _Object,
            TweenAnimation = _Object.GetComponent<DOTweenAnimation>(),
            CGroup = _Object.GetComponent<CanvasGroup>(),
            Content = _Object.GetComponentInChildren<Text>()
        };

        PromptCacheList.Add(_newPInfo);

        return _newPInfo;
    }

    public void CloseTips(string rModuleName)
    {
        for (int i = 0; i < PromptCacheList.Count; i++)
        {
            if(PromptCacheList[i].ModuleName == rModuleName && PromptCacheList[i].TweenObject.activeSelf == true)
            {
                // Both the show animation and the fade are driven to their end before hiding, so a
                // later reuse does not start with a fade still running.
                PromptCacheList[i].TweenAnimation.DOComplete();

                PromptCacheList[i].CanvasTweener.Complete();

                PromptCacheList[i].TweenObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Cached references for one pooled tip, plus the module name of the latest caller that used
    /// it.
    /// </summary>
    private class PromptTweenerInfo
    {
        public string ModuleName;
        public GameObject TweenObject;
        public DOTweenAnimation TweenAnimation;
        public CanvasGroup CGroup;
        public Tweener CanvasTweener;
        public Text Content;
    }
}
