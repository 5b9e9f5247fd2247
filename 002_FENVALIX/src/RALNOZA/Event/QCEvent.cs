namespace RALNOZA.Event
{
    /// <summary>
    /// 基础框架事件
    /// </summary>
    public class QCEvent
    {
        /// <summary>
        /// 事件名称
        /// </summary>
        public string name = string.Empty;
        /// <summary>
        /// 事件类型
        /// </summary>
        public string type = string.Empty;
        /// <summary>
        /// 事件主体
        /// </summary>
        public object body;
        /// <summary>
        /// Every argument is optional. An omitted name or type becomes an empty string, not null,
        /// while body stays null.
        /// </summary>
        public QCEvent(string name = "", object body = null, string type = "")
        {
            this.name = name;
            this.body = body;
            this.type = type;
        }
    }
}
