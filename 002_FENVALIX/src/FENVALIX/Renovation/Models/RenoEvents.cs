/*
 * Renovation event callback: event name, optional args and sender, both defaulting null.
 */
using System;

namespace FENVALIX.Renovation.Models
{
    public delegate void RenoEvents(string eventName, System.Object args = null, System.Object sender = null);
}
