using System;
using System.Collections.Generic;
using System.Reflection;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;

namespace RALNOZA.Manager.UI
{
    /// <summary>
    /// Shows the views under UIRoot, one child GameObject per layer. A view V is the prefab
    /// Prefabs/VPage, instantiated once as "VPage(Clone)" and reused; the first time it is shown,
    /// VCommand, VProxy and VMediator are registered with the facade. A view that is hidden takes no
    /// part: its mediator is removed from the facade until the view shows again. Every show (and
    /// every back step) sends view_enter_event with the view data as body and the mediator name as
    /// type to every mediator that listens, so to those of the views now showing.
    /// </summary>
    public class QCUIManager
    {
        public const string ROOT_NAME = "UIRoot";

        private class Layer
        {
            public Transform transform;
            public UIType.LayerType type;
        }

        private readonly GameObject root;
        private readonly Dictionary<string, Layer> layers = new Dictionary<string, Layer>();
        private readonly Dictionary<string, UIViewBase> views = new Dictionary<string, UIViewBase>();
        private readonly Dictionary<string, IMediator> mediators = new Dictionary<string, IMediator>();
        private static readonly HashSet<string> registeredViews = new HashSet<string>();
        private static Dictionary<string, Type> appTypes;

        /// <summary>
        /// Uses the scene's UIRoot, or creates it. The history starts empty, and the views of an
        /// earlier UI manager lose their mediators, commands and proxies.
        /// </summary>
        public QCUIManager()
        {
            QCUIHistory.Clear();
            foreach (string viewName in registeredViews)
            {
                Unregister(viewName);
            }
            registeredViews.Clear();
            root = GameObject.Find(ROOT_NAME);
            if (root == null)
            {
                root = new GameObject(ROOT_NAME, typeof(RectTransform));
            }
        }

        #region 层级
        /// <summary>
        /// Layers are stacked in the order they are added: a later layer draws above.
        /// </summary>
        public void AddLayer(string layerName, UIType.LayerType type)
        {
            Layer layer;
            if (layers.TryGetValue(layerName, out layer))
            {
                layer.type = type;
                return;
            }
            Transform t = root.transform.Find(layerName);
            if (t == null)
            {
                GameObject go = new GameObject(layerName, typeof(RectTransform));
                RectTransform rect = go.GetComponent<RectTransform>();
                rect.SetParent(root.transform, false);
                rect.anchorMin = Vector2.zero;
                rect.anchorMax = Vector2.one;
                rect.sizeDelta = Vector2.zero;
                t = rect;
            }
            t.SetAsLastSibling();
            layers.Add(layerName, new Layer { transform = t, type = type });
        }

        /// <summary>
        /// Destroys the layer with its views.
        /// </summary>
        public void RemoveLayer(string layerName)
        {
            Layer layer;
            if (layerName == null || !layers.TryGetValue(layerName, out layer))
            {
                return;
            }
            foreach (string viewName in new List<string>(views.Keys))
            {
                if (views[viewName] == null || views[viewName].transform.parent == layer.transform)
                {
                    RemoveView(viewName, layerName, true);
                }
            }
            layers.Remove(layerName);
            UnityEngine.Object.Destroy(layer.transform.gameObject);
        }

        public void SetLayerSize(string layerName, Vector2 size)
        {
            Layer layer = GetLayer(layerName);
            if (layer == null)
            {
                return;
            }
            RectTransform rect = layer.transform as RectTransform;
            if (rect != null)
            {
                rect.sizeDelta = size;
            }
        }

        /// <summary>
        /// A null or empty name is the default layer LayerUI; an unknown name is logged and also
        /// gives LayerUI.
        /// </summary>
        private Layer GetLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                layerName = UIType.LAYER_UI;
            }
            Layer layer;
            if (layers.TryGetValue(layerName, out layer))
            {
                return layer;
            }
            Debug.LogWarning("QCUIManager: no layer " + layerName + ", using " + UIType.LAYER_UI);
            layers.TryGetValue(UIType.LAYER_UI, out layer);
            return layer;
        }

        private string LayerNameOf(UIViewBase page)
        {
            foreach (KeyValuePair<string, Layer> pair in layers)
            {
                if (page.transform.parent == pair.Value.transform)
                {
                    return pair.Key;
                }
            }
            return null;
        }
        #endregion

        #region 视图
        public void ShowView(string viewName, string layerName, object data)
        {
            ShowView(new UIViewVO(viewName, layerName, data));
        }

        public void ShowView(UIViewVO vo)
        {
            if (vo == null || string.IsNullOrEmpty(vo.viewName))
            {
                return;
            }
            Show(vo, true);
        }

        public void ToggleView(string viewName, string layerName, object data)
        {
            UIViewBase page = GetView(viewName);
            if (page != null && page.gameObject.activeSelf)
            {
                RemoveView(viewName, layerName, false);
            }
            else
            {
                ShowView(viewName, layerName, data);
            }
        }

        /// <summary>
        /// Hides the view, or with destroy also destroys it and removes its mediator, command and
        /// proxy. A null or empty layer name finds the view on any layer. The history is not changed.
        /// </summary>
        public void RemoveView(string viewName, string layerName, bool destroy)
        {
            if (string.IsNullOrEmpty(viewName))
            {
                return;
            }
            UIViewBase page = GetView(viewName);
            if (page == null)
            {
                if (destroy)
                {
                    Unregister(viewName);
                }
                return;
            }
            if (!string.IsNullOrEmpty(layerName) && LayerNameOf(page) != layerName)
            {
                return;
            }
            Hide(viewName);
            if (destroy)
            {
                views.Remove(viewName);
                registeredViews.Remove(viewName);
                UnityEngine.Object.Destroy(page.gameObject);
                Unregister(viewName);
            }
        }

        public void RemoveView(string viewName, bool destroy)
        {
            RemoveView(viewName, null, destroy);
        }

        /// <summary>
        /// Goes back one page in the history. When the view showing on the current page's layer is
        /// not that page (a view kept out of the history covers it), back returns to the page itself.
        /// </summary>
        public void PreviousPage()
        {
            UIViewVO last = QCUIHistory.Current;
            if (last == null)
            {
                return;
            }
            UIViewVO current = last;
            UIViewVO target;
            UIViewBase showing = ShowingOn(GetLayer(last.layerName));
            string showingName = showing == null ? null : ViewNameOf(showing);
            if (showingName != null && showingName != last.viewName)
            {
                current = new UIViewVO(showingName, last.layerName, null);
                target = last;
            }
            else
            {
                target = QCUIHistory.Previous;
                if (target == null)
                {
                    return;
                }
            }
            UIViewVO result = QCUIHistory.BackSpecialHandling != null ? QCUIHistory.BackSpecialHandling(current, target) : target;
            if (result == null || result == current)
            {
                return;
            }
            QCUIHistory.PopTo(result);
            Hide(current.viewName);
            Show(result, false);
        }

        public void ClearHistory()
        {
            QCUIHistory.Clear();
        }

        /// <summary>
        /// The view name of the current history page, or an empty string.
        /// </summary>
        public string GetCurrentPageName()
        {
            UIViewVO current = QCUIHistory.Current;
            return current == null ? string.Empty : current.viewName;
        }

        private void Show(UIViewVO vo, bool record)
        {
            string layerName = string.IsNullOrEmpty(vo.layerName) ? UIType.LAYER_UI : vo.layerName;
            Layer layer = GetLayer(layerName);
            if (layer == null)
            {
                return;
            }
            if (!layers.ContainsKey(layerName))
            {
                layerName = UIType.LAYER_UI;
            }
            UIViewBase page = GetView(vo.viewName);
            // The others on a Mutex or Unique layer are hidden before the view is enabled, so what
            // their OnDisable undoes (the bottom bar) the new view's OnEnable does again.
            if (layer.type != UIType.LayerType.Coexist)
            {
                foreach (KeyValuePair<string, UIViewBase> other in new List<KeyValuePair<string, UIViewBase>>(views))
                {
                    if (other.Value != null && other.Value != page && other.Value.transform.parent == layer.transform && other.Value.gameObject.activeSelf)
                    {
                        Hide(other.Key);
                    }
                }
            }
            if (page == null)
            {
                page = Create(vo.viewName, layer);
                if (page == null)
                {
                    return;
                }
            }
            else
            {
                if (page.transform.parent != layer.transform)
                {
                    page.transform.SetParent(layer.transform, false);
                }
                IMediator mediator;
                if (mediators.TryGetValue(vo.viewName, out mediator) && !Facade.Instance.HasMediator(mediator.MediatorName))
                {
                    Facade.Instance.RegisterMediator(mediator);
                }
                page.gameObject.SetActive(true);
            }
            page.transform.SetAsLastSibling();
            if (record && page.useHistory && layer.type != UIType.LayerType.Unique)
            {
                QCUIHistory.Push(new UIViewVO(vo.viewName, layerName, vo.data));
            }
            Facade.Instance.SendNotification(QCNotificationID.VIEW_ENTER_EVENT, vo.data, MediatorName(vo.viewName));
        }

        /// <summary>
        /// Hides the view and removes its mediator from the facade; its command and proxy stay.
        /// </summary>
        private void Hide(string viewName)
        {
            UIViewBase page = GetView(viewName);
            if (page != null)
            {
                page.gameObject.SetActive(false);
            }
            IMediator mediator;
            if (mediators.TryGetValue(viewName, out mediator) && Facade.Instance.RetrieveMediator(mediator.MediatorName) == mediator)
            {
                Facade.Instance.RemoveMediator(mediator.MediatorName);
            }
        }

        /// <summary>
        /// Registers the view's command and a new proxy, instantiates its prefab under the layer
        /// (Awake runs there), then registers its mediator with the page as view component. A
        /// mediator or proxy left from an earlier instance of the view is replaced.
        /// </summary>
        private UIViewBase Create(string viewName, Layer layer)
        {
            IFacade facade = Facade.Instance;
            registeredViews.Add(viewName);
            Type commandType = AppType(viewName + "Command");
            if (commandType != null && typeof(ICommand).IsAssignableFrom(commandType))
            {
                facade.RegisterCommand(NameOf(commandType, viewName + "Command"), commandType);
            }
            Type proxyType = AppType(viewName + "Proxy");
            string proxyName = NameOf(proxyType, viewName + "Proxy");
            if (proxyType != null && typeof(IProxy).IsAssignableFrom(proxyType))
            {
                facade.RegisterProxy((IProxy)Activator.CreateInstance(proxyType, proxyName, null));
            }

            GameObject prefab = QCResourceManager.Load(QCAddress.PREFAB_PATH + viewName + "Page");
            if (prefab == null)
            {
                Debug.LogWarning("QCUIManager: view " + viewName + " not found");
                return null;
            }
            GameObject go = UnityEngine.Object.Instantiate(prefab, layer.transform);
            go.name = viewName + "Page(Clone)";
            UIViewBase page = go.GetComponent<UIViewBase>();
            if (page == null)
            {
                Type pageType = AppType(viewName + "Page");
                if (pageType == null || !typeof(UIViewBase).IsAssignableFrom(pageType))
                {
                    Debug.LogWarning("QCUIManager: view " + viewName + " has no page");
                    UnityEngine.Object.Destroy(go);
                    return null;
                }
                page = (UIViewBase)go.AddComponent(pageType);
            }
            views[viewName] = page;

            Type mediatorType = AppType(viewName + "Mediator");
            string mediatorName = MediatorName(viewName);
            if (mediatorType != null && typeof(IMediator).IsAssignableFrom(mediatorType))
            {
                IMediator mediator = (IMediator)Activator.CreateInstance(mediatorType, mediatorName, page);
                mediators[viewName] = mediator;
                facade.RegisterMediator(mediator);
            }
            return page;
        }

        private void Unregister(string viewName)
        {
            IFacade facade = Facade.Instance;
            mediators.Remove(viewName);
            facade.RemoveMediator(MediatorName(viewName));
            facade.RemoveCommand(NameOf(AppType(viewName + "Command"), viewName + "Command"));
            facade.RemoveProxy(NameOf(AppType(viewName + "Proxy"), viewName + "Proxy"));
        }

        private UIViewBase GetView(string viewName)
        {
            UIViewBase page;
            if (viewName == null || !views.TryGetValue(viewName, out page))
            {
                return null;
            }
            if (page == null)
            {
                views.Remove(viewName);
                return null;
            }
            return page;
        }

        private string ViewNameOf(UIViewBase page)
        {
            foreach (KeyValuePair<string, UIViewBase> pair in views)
            {
                if (pair.Value == page)
                {
                    return pair.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// The active view drawn on top of the layer.
        /// </summary>
        private UIViewBase ShowingOn(Layer layer)
        {
            if (layer == null)
            {
                return null;
            }
            for (int i = layer.transform.childCount - 1; i >= 0; i--)
            {
                Transform child = layer.transform.GetChild(i);
                UIViewBase page = child.GetComponent<UIViewBase>();
                if (child.gameObject.activeSelf && page != null)
                {
                    return page;
                }
            }
            return null;
        }

        private static string MediatorName(string viewName)
        {
            return NameOf(AppType(viewName + "Mediator"), viewName + "Mediator");
        }

        /// <summary>
        /// The NAME constant the type itself declares, or the conventional name.
        /// </summary>
        private static string NameOf(Type type, string conventional)
        {
            if (type != null)
            {
                FieldInfo field = type.GetField("NAME", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType == typeof(string))
                {
                    string name = field.GetValue(null) as string;
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }
                }
            }
            return conventional;
        }

        /// <summary>
        /// A class of the app found by its simple name; a class outside any namespace wins.
        /// </summary>
        private static Type AppType(string simpleName)
        {
            if (appTypes == null)
            {
                Dictionary<string, Type> types = new Dictionary<string, Type>();
                Type[] all;
                try
                {
                    all = typeof(QCUIManager).Assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    all = e.Types;
                }
                foreach (Type type in all)
                {
                    if (type != null && type.IsClass && !type.IsAbstract && !type.IsNested && (!types.ContainsKey(type.Name) || type.Namespace == null))
                    {
                        types[type.Name] = type;
                    }
                }
                appTypes = types;
            }
            Type found;
            appTypes.TryGetValue(simpleName, out found);
            return found;
        }
        #endregion
    }
}
