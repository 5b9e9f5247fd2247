/*
 * UI page that sets useHistory false and initializes HouseDataManager on Awake, and whose Init
 * dispatches QCHouseTool_2DAnd3D for QCHouseToolMediator to forward to its command.
 */
using DG.Tweening;
using RALNOZA.Core.Manager;
using FENVALIX.House;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class QCHouseToolPage : UIViewBase {
    // 每一页的标识码
    public const string NAME = "QCHouseTool";
    //-------------
    public QCHouseToolPage() {

    }
    public void Awake() {
        this.useHistory = false;
        HouseDataManager.instance.Initialize();
    }
    public void Start() {
    }
    public override void Init() {
        QCMessageManager.instance.Dispatch(QCHouseToolMediator.QCHouseTool_2DAnd3D);
    }
    public override void SetData(object data) {
    }
}
