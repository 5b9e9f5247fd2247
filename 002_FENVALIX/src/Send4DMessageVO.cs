using System.Collections.Generic;

/// <summary>
/// 分享 4D 消息：接收人、4D 收藏或 QC4D 视角、类型（1 独享 2 分享）、标题、有效天数
/// </summary>
public class Send4DMessageVO
{
    public List<User> receiverList;
    public List<FourDCollection.FourDCollectionData> fourDCollectionData;
    public List<QFourD.QFourData> houseShareList;
    public int type;
    public string title;
    public int periodDays;
}
