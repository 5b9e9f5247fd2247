using PureMVC.Patterns;

namespace RALNOZA.Core.Manager
{
    /// <summary>
    /// Lets views, cells and other MonoBehaviours send notifications to the facade. Registered as
    /// the command "MessageManager", which has nothing to do when run.
    /// </summary>
    public class QCMessageManager : SimpleCommand
    {
        private static QCMessageManager _instance;

        public static QCMessageManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new QCMessageManager();
                }
                return _instance;
            }
        }

        public void Dispatch(string name, object body = null, string type = null)
        {
            SendNotification(name, body, type);
        }
    }
}
