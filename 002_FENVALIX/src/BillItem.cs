/*
 * Renders one bill record as a list row: Awake binds three child Text components by name, then
 * Init copies the amount and creation time and turns the numeric type into a label.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class BillItem : MonoBehaviour
{
    public Text PayType;//支付方式
    public Text Time;//时间
    public Text Money;//付款金额

    private BillVO _data;
    private int _index;

    void Awake()
    {
        // The pay-type label is the child named "ResourceText". These lookups replace any
        // references set in the Inspector.
        PayType = transform.Find("ResourceText").GetComponent<Text>();
        Time = transform.Find("Time").GetComponent<Text>();
        Money = transform.Find("Money").GetComponent<Text>();
    }
    public void Init(BillVO rData, int index)
    {
       
        this._data = rData;
        this._index = index;
        Money.text = rData.amount.ToString();
        Time.text = rData.createTime;
        // Codes 0 to 3 map to registration bonus, top-up, spending and refund. Any other code
        // leaves the label's previous text in place.
        switch (rData.type)
        {
            case 0:
                PayType.text = "注册赠送";
                break;
            case 1:
                PayType.text = "充值";
                break;
            case 2:
                PayType.text = "消费";
                break;
            case 3:
                PayType.text = "退款";
                break;
            default:
                break;
        }
    }
}
