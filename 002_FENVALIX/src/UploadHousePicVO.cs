/*
 * Shared record of a house upload, filled across screens and read for display and upload.
 */
using UnityEngine;

public class UploadHousePicVO
{
    public string userUploadUrl;
    public string villageId;
    public byte[] imgData;
    public string name;
    public string adress;
    public double longitude;
    public double latitude;
    public int HouseNum;
}
