/*
 * Geocoding result: a list of entries, each a location string and adcode.
 */
using System.Collections.Generic;

public class BackgdVO
{
    public List<info> geocodes;
}
public class info
{
    public string location;
    public string adcode;
}
