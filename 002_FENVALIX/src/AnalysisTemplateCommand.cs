/*
 * Command that casts the notification body to a result object and returns early when it is null; a
 * body of another type makes the cast throw.
 */
using DG.Tweening;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
using UnityEngine;

public class AnalysisTemplateCommand : SimpleCommand
{
    public AnalysisTemplateCommand() : base()
    {
    }

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        QCResultVO _Result = (QCResultVO)notification.Body;
        if (_Result == null)
        {
            return;
        }

    }
}
