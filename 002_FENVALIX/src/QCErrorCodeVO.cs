/*
 * Pairs a network request with the result it produced as one value.
 */
using UnityEngine;

public class QCErrorCodeVO
{
    public RALNOZA.Manager.Net.QCNetRequest netRequest;
    public QCResultVO resultVO;

    public QCErrorCodeVO(RALNOZA.Manager.Net.QCNetRequest netRequest, QCResultVO resultVO)
    {
        this.netRequest = netRequest;
        this.resultVO = resultVO;
    }
}
