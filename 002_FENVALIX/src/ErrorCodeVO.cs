/*
 * Pairs a network request with its result so both can be handled together. The constructor stores
 * the two references as given.
 */
using RALNOZA.Manager.Net;

public class ErrorCodeVO
{
    public QCNetRequest netRequest;
    public QCResultVO resultVO;

    public ErrorCodeVO(QCNetRequest netRequest, QCResultVO resultVO)
    {
        this.netRequest = netRequest;
        this.resultVO = resultVO;
    }
}
