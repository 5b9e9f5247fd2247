/// <summary>
/// 演示邀请的状态
/// </summary>
public enum HeartbeatStatus
{
    /// <summary>
    /// Idle state; cancelling or ending a demo returns here.
    /// </summary>
    WaitNull,
    Dialing,
    Receiveing,
    DemonstrationPresenter,
    DemonstrationRecipient,
}
