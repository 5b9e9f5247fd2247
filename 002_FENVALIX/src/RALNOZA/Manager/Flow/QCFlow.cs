/*
 * Holds an ordered list of QCEvents under a flow name. QCFlowManager appends events with Add and
 * takes them from the front with Dequeue, so events leave in the order they were added.
 */
using UnityEngine;
using System.Collections.Generic;
using RALNOZA.Event;

namespace RALNOZA.Manager.Flow
{
    public class QCFlow
    {
        public string Name = string.Empty;
        private List<QCEvent> list = new List<QCEvent>();

        public QCFlow(string flowName)
        {
            Name = flowName;
        }
        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        public void Add(QCEvent flowEvent)
        {
            list.Add(flowEvent);
        }

        public QCEvent GetEvent(string eventName)
        {
            // Returns the first event with a matching name, or null if there is none.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].name == eventName)
                {
                    return list[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Removes every event with this name.
        /// </summary>
        public void Remove(string eventName)
        {
            // Iterates backwards so that RemoveAt does not shift the indices still to be checked.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].name == eventName)
                {
                    list.RemoveAt(i);
                }
            }
        }

        public QCEvent Dequeue()
        {
            // An empty flow returns null instead of throwing.
            if (Count == 0)
                return null;

            QCEvent flowEvent = list[0];
            list.RemoveAt(0);
            return flowEvent;
        }

        public void Clear()
        {
            list.Clear();
        }

    }
}
