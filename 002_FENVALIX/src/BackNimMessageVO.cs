/*
 * Four string fields describing one chat message: type, direction, id and content.
 */
using NIM;
using UnityEngine;

public class BackNimMessageVO
{
    public string msgType;
    public string msgDirection;
    public string msgID;
    public string msgContent;
}
