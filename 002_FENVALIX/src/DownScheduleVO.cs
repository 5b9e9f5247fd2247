/*
 * Multi-screen state. DownScheduleVO carries an int schedule, a position string and a HeartbeatVO.
 * That heartbeat holds a bool result, the buddy's id, camera status as a string, nickname, avatar
 * and note.
 */
using UnityEngine;

//多屏信息
public class DownScheduleVO
{
    public int Schedule;
    public HeartbeatVO heartbeatVO;
    public string Pos;
}

public class HeartbeatVO
{
    public bool ret;

    public string buddyUserId;
    public string cameraStatus;

    public string nickName;
    public string avatar;
    public string buddyNode;
}
