/*
 * Event kinds that loaders dispatch and that listeners subscribe to by key.
 */
using UnityEngine;

public class LoaderType
{
    public enum LoaderStatus
    {
        Cancel,
        Complete,
        AllComplete,
        Error,
        Fail,
        Open,
        Progress,
        Unload,
    }
}
