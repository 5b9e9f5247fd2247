/*
 * Event callback taking an event name, with optional args and sender defaulting null.
 */
using FENVALIX.House;
using UnityEngine;

namespace FENVALIX.House
{
    public delegate void HouseEvents(string eventName, System.Object args = null, object sender = null);
}
