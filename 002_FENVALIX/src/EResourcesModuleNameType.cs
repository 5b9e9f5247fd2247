/// <summary>
/// 上传资源所属模块（UploadVO 转成服务器上的模块名）
/// </summary>
public enum EResourcesModuleNameType
{
    Portrait,
    Village,
    House,
    ShareHouse,
}
