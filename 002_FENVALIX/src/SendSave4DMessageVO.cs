//保存4D消息
public class SendSave4DMessageVO 
{
    public string homeHouseId;
    public string coverUrl;
    public int type;
    public string title;
    public string extendData;
    public int roomType;
    public int status;
    public string id;

}
/// <summary>
/// Wraps a single SendSave4DMessageVO in its records field, which starts null.
/// </summary>
public class BackSave4DMessageVO 
{
    public SendSave4DMessageVO records;
}
