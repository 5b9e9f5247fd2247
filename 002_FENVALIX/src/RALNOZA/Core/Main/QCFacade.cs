/*
 * Gives the program one lazily created PureMVC facade and a start-up entry point that binds a
 * command type to a notification and fires it.
 */
using UnityEngine;
using PureMVC.Patterns;

namespace RALNOZA.Core.Main
{
    public class QCFacade : Facade
    {
        public const string START_UP = "start_up";
        private static QCFacade _instance = null;

        public QCFacade() : base()
        {
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static QCFacade Instance()
        {
            // Created on the first call; later calls and the instance property return that same
            // object.
            if (_instance == null)
            {
                _instance = new QCFacade();
            }

            return _instance;
        }

        public static QCFacade instance
        {
            get { return Instance(); }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitializeFacade()
        {
            base.InitializeFacade();
        }

        public void Startup<T>()
        {
            RegisterCommand(START_UP, typeof(T));

            // Sent only after registration, so the command of type T is there to handle it.
            SendNotification(START_UP);
        }
    }
}
