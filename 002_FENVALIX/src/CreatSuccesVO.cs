/*
 * Details of a newly created community, passed to the success page as view data.
 */
using UnityEngine;

public class CreatSuccesVO
{
    public string name;
    public string addr;
    public double longitude;
    public double latitude;
    public string villageId;
    public CreatSuccesVO()
    {
    }
}
