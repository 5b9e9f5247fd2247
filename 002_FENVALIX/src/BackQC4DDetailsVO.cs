/*
 * Detail of one 4D item. records is a single QC4DMess with ids, cover, extend data, room type,
 * status and int flags.
 */
using UnityEngine;

public class BackQC4DDetailsVO
{
    public QC4DMess records;
}

public class QC4DMess
{
    public int appId;
    public string coverUrl;
    public string extendData;
    public string houseId;
    public string id;
    public int isDeteted;
    public int isShared;
    public int roomtype;
    public int status;
    public string title;
    public int type;
    public string userId;
}
