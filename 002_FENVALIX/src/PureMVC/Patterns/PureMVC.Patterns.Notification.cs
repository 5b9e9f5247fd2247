using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A named message with an optional body and type; both default to null.
    /// </summary>
    public class Notification : INotification
    {
        public Notification(string name, object body = null, string type = null)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        public string Name { get; private set; }

        public object Body { get; set; }

        public string Type { get; set; }

        public override string ToString()
        {
            return "Notification Name: " + Name + ", Body: " + (Body == null ? "null" : Body.ToString()) + ", Type: " + (Type == null ? "null" : Type);
        }
    }
}
