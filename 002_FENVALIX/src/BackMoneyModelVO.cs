/*
 * Lazily created holder shared by every caller of Instance; its list of recharge amount tiers is
 * empty until something fills it.
 */
using System.Collections.Generic;

/// <summary>
/// 充值金额档位（单例，AnalysisMoneymodelCommand 写入）
/// </summary>
public class BackMoneyModelVO
{
    private static BackMoneyModelVO _instance;
    public List<MoneyModelData> list = new List<MoneyModelData>();

    public static BackMoneyModelVO Instance()
    {
        if (_instance == null)
        {
            _instance = new BackMoneyModelVO();
        }
        return _instance;
    }
}
