/*
 * Carries one image upload: module name, image name, path and raw bytes, turning the module enum
 * into its lowercase string.
 */
using UnityEngine;

public class UploadVO
{
    public string moduleName = string.Empty;
    public string imgName = string.Empty;
    public string path = string.Empty;
    public byte[] data;

    public UploadVO(EResourcesModuleNameType moduleName, string imgName, string path, byte[] data)
    {
        // Enum values not listed here leave moduleName as its empty-string default.
        switch (moduleName)
        {
            case EResourcesModuleNameType.Portrait:
                this.moduleName = "portrait";
                break;
            case EResourcesModuleNameType.Village:
                this.moduleName = "village";
                break;
            case EResourcesModuleNameType.House:
                this.moduleName = "house";
                break;
            case EResourcesModuleNameType.ShareHouse:
                this.moduleName = "sharehouse";
                break;
        }
        this.imgName = imgName;
        this.path = path;
        this.data = data;
    }
}
