/*
 * Deserializes the upload-picture result's datas into a BackUploadhousepicVO and forwards it to
 * the house-type upload command with the type "IsPay". No result code is checked.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;

public class AnalysisUploadhousepicCommand : SimpleCommand
{
    public AnalysisUploadhousepicCommand() { }

    public override void Execute(INotification notification)
    {
        QCResultVO body = (QCResultVO)notification.Body;
        if (body == null)
        {
            return;
        }

        BackUploadhousepicVO BackUploadhousepicVO = JsonHelper.DeSerialize<BackUploadhousepicVO>(body.datas);
        SendNotification("CommunityUploadHouseTypeCommand", BackUploadhousepicVO, "IsPay");
    }
}
