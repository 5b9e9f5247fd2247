using System.Collections.Generic;

/// <summary>
/// 选择稿件页首次打开时的列表数据（服务器记录由 SetData 追加）
/// </summary>
public class FakeData
{
    public List<FourDMessage> FourD()
    {
        return new List<FourDMessage>();
    }
}
