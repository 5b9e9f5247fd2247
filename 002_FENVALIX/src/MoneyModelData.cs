/*
 * One amount option: amount, expand value, id and int template flag.
 */
using UnityEngine;

public class MoneyModelData
{
    public double amount;
    public double expandValue;
    public string id;
    public int isTemplate;
}
