/*
 * Holds the share being built in the popup as a SendShareVO. InitData must run first to create it,
 * and the toggle, dropdown and text handlers then update its fields.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA;

/// <summary>
/// 模型层代理
/// </summary>
public class SharePopProxy : Proxy
{
    /// <summary>
    /// 命名
    /// </summary>
    public const string NAME = "SharePopProxy";
    public SendShareVO vo;
    private int state=0;
    /// <summary>
    /// Day counts in the same order as the page's dropdown labels.
    /// </summary>
    private int[] time = new int[]{1,3,5,7,10,15};

    //构造方法 
    public SharePopProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

    public void UpdateState()
    {
        // Even counts mean shared and odd counts exclusive, the same parity the page uses for its
        // sprite.
        state=state+1;
        if(state%2==0)
        {
            vo.type=ManuscriptPrivateType.SHARE.GetHashCode();
        }
        else
        {
            vo.type=ManuscriptPrivateType.ONLY.GetHashCode(); //1 独享 2 分享
        }
    }

    public void UpdateTimedatas(int index)
    {
        vo.periodDays=time[index];
    }

    public void InitData(HouseAndReciveData data)
    {
        vo=new SendShareVO();
        state=0;
        vo.receiverList=data.receiverList;
        vo.houseShareList=data.houseShareList;
        vo.type=ManuscriptPrivateType.SHARE.GetHashCode(); //1 独享 2 分享
        // New shares start at one day, which matches dropdown index 0 after the page's OnEnable.
        vo.periodDays=time[0];
        vo.title=data.title;
    }

     public void SetTofriend(string says)                        
    {            
        // Only the first receiver gets the text, so receiverList must have at least one entry.
        vo.receiverList[0].chatContent=says;    
        DebugConsole.Log(vo.receiverList[0].chatContent);        
    }
}
