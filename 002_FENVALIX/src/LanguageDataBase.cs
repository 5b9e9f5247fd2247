/// <summary>
/// Its public field names become the header row written by ExcelHelper.
/// </summary>
public class LanguageDataBase
{
    public int id;
   public string zh;
    public string remarks;
   public string en;
    public string ms;
}
