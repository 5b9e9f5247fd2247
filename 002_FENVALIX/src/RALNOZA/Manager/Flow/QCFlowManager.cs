/*
 * Keeps named QCFlow queues in a static dictionary shared by all command instances. AddEvent
 * creates a flow on demand and appends to it. Each Execute takes the flow name from the
 * notification body, sends the next event of that flow as its own PureMVC notification, and drops
 * the flow once it is empty. A flow therefore advances one event per executed command.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Event;
namespace RALNOZA.Manager.Flow
{
    public class QCFlowManager : SimpleCommand
    {
        public const string NAME = "FlowManager";

        /// <summary>
        /// Static, so flows outlive each command instance, which is why events added before Execute
        /// are still there.
        /// </summary>
        private static Dictionary<string, QCFlow> room = new Dictionary<string, QCFlow>();

        public static QCFlow AddFlow(string flowName)
        {
            // Returns null for an existing name, so callers cannot tell "already exists" from a
            // fresh flow without a separate check.
            if (HasFlow(flowName))
            {
                return null;
            }
            QCFlow flow = new QCFlow(flowName);
            room.Add(flowName, flow);
            return flow;
        }
        private static QCFlow GetFlow(string flowName)
        {
            if (!HasFlow(flowName))
            {
                return null;
            }
            return room[flowName];
        }

        private static bool HasFlow(string flowName)
        {
            return room.ContainsKey(flowName);
        }

        public static void RemoveFlow(string flowName)
        {
            if (!HasFlow(flowName))
                return;
            room.Remove(flowName);
        }

        public static void AddEvent(string flowName, QCEvent flowEvent)
        {
            // An unknown flow name creates the flow, so adding events never fails for a missing
            // flow.
            if (!HasFlow(flowName))
            {
                AddFlow(flowName);
            }
            QCFlow flow = GetFlow(flowName);
            flow.Add(flowEvent);
        }
        public static void AddEvent(string flowName, string eventName, object eventBody = null, string eventType = "")
        {
            AddEvent(flowName, new QCEvent(eventName, eventBody, eventType));
        }

        public static void RemoveEvent(string flowName, string eventName)
        {
            QCFlow flow = GetFlow(flowName);
            if (flow == null)
            {
                return;
            }
            flow.Remove(eventName);
        }

        public override void Execute(INotification notification)
        {
            // The body must be a flow name string; anything else becomes null, and
            // Dictionary.ContainsKey throws on a null key.
            string flowName = notification.Body as string;
            QCFlow flow = GetFlow(flowName);
            if (flow == null)
                return;
            QCEvent flowEvent = flow.Dequeue();
            if (flowEvent == null)
                return;
            DebugConsole.Log(flowEvent.name);
            this.SendNotification(flowEvent.name, flowEvent.body, flowEvent.type);
            // The flow is removed only after its last event has been sent, so a later AddEvent
            // under the same name starts a new flow.
            if (flow.Count == 0)
            {
                RemoveFlow(flow.Name);
            }
        }
    }
}
