/*
 * A house file URL with its direction, held as a string here.
 */
using UnityEngine;

public class HousePathVO
{
    public string houseFileUrl;
    public string direction;
}
