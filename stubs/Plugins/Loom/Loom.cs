// Stand-in for the community script Loom (work off the main thread, results back on it; see README).
using System;
using System.Threading.Tasks;
using UnityEngine;

public class Loom : MonoBehaviour
{
    public static void RunAsync(Action action)
    {
        Task.Run(action);
    }

    public static void QueueOnMainThread(Action<object> action, object parameter)
    {
        StandIn.Post(() => action(parameter));
    }
}
