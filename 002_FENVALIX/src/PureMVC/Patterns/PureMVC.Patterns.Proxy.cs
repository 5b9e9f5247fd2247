/*
 * Named data holder built on Notifier: it keeps a name and an object, exposes both through virtual
 * properties, and offers empty register and remove hooks for subclasses to override.
 */
using System.Runtime.CompilerServices;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Proxy : Notifier, IProxy, INotifier
    {
        public static string NAME = "Proxy";

        protected string m_proxyName;

        protected object m_data;


        /// <summary>
        /// Delegates to the full constructor with whatever NAME holds at that moment.
        /// </summary>
        public Proxy() : this(NAME, null)
        {
        }

        public Proxy(string proxyName) : this(proxyName, null)
        {
        }

        public Proxy(string proxyName, object data)
        {
            // Only a null name falls back to NAME, so every proxy built without a name reports
            // "Proxy".
            m_proxyName = ((proxyName != null) ? proxyName : Proxy.NAME);
            // When data is null, m_data keeps its default null, so the result is the same either
            // way.
            if (data != null)
            {
                m_data = data;
            }
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }

        public virtual string ProxyName
        {
            get
            {
                return m_proxyName;
            }
        }

        public virtual object Data
        {
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }
    }
}
