/// <summary>
/// Serializable holder for a module name, size, type and visit URL.
/// </summary>
[System.Serializable]
public class UploadResponseVO
{
	public string moduleName;
	public long size;
	public string type;
	public string visitUrl;
}
