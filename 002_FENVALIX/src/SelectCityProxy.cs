/*
 * Proxy registered for city selection that holds no data of its own.
 */
using PureMVC.Patterns;


/// <summary>
///  切换城市
/// </summary>
public class SelectCityProxy : Proxy {

    public new const string NAME = "SelectCityProxy";
    
    public SelectCityProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
