/*
 * Three strings naming a house, a player and a house URL.
 */
using UnityEngine;

public class ScreenshotVO
{
    public string HouseId;
    public string playerid;
    public string HouseUrl;
}
