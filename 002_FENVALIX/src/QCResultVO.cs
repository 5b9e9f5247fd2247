/*
 * Holds a response's code, message and data string, defaulting to zero and empty.
 */
using UnityEngine;

public class QCResultVO
{
    public int code = 0;
    public string msg = string.Empty;
    public string datas = string.Empty;
}
