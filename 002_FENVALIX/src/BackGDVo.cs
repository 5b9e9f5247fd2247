/*
 * Holds a deserialized place-search reply as a list of named, located points.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackGDVo
{
    public List<villagee> pois;
}
public class villagee
{
    public string name;
    public string address;
    public string location;
    public string adcode;
}
