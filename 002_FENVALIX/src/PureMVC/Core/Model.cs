/*
 * Holds proxies in one dictionary keyed by ProxyName. Registering stores a proxy, then calls
 * OnRegister. Removing drops it before calling OnRemove and returns it. A null or unknown name
 * gives null or false instead of throwing.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
    /// <summary>
    /// Keeps the proxies by name.
    /// </summary>
    public class Model
    {
        private readonly Dictionary<string, IProxy> proxyMap = new Dictionary<string, IProxy>();

        /// <summary>
        /// A proxy under a name already registered replaces the old one.
        /// </summary>
        public void RegisterProxy(IProxy proxy)
        {
            proxyMap[proxy.ProxyName] = proxy;
            // The proxy replaced under the same name gets no OnRemove call.
            proxy.OnRegister();
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            if (proxyName == null || !proxyMap.TryGetValue(proxyName, out proxy))
            {
                return null;
            }
            return proxy;
        }

        public bool HasProxy(string proxyName)
        {
            return proxyName != null && proxyMap.ContainsKey(proxyName);
        }

        public IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy = RetrieveProxy(proxyName);
            // RetrieveProxy already handles a null name, so Remove is never reached with one.
            if (proxy == null)
            {
                return null;
            }
            proxyMap.Remove(proxyName);
            proxy.OnRemove();
            return proxy;
        }
    }
}
