/// <summary>
/// A picked image as raw bytes together with its path.
/// </summary>
public class BackPhotoAlbumImageVO
{
    public byte[] ImageData;
    public string ImagePath;
}
