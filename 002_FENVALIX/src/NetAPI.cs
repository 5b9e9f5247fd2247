/// <summary>
/// Relative request paths for the server API, each shaped as service/area/version/resource/action,
/// with a first segment of user, asset, build, resource or message. The v0 and v1 regions only
/// group the constants, since every path in both has a v1 segment. Some names share one path
/// string, so editing one constant leaves its twin unchanged.
/// </summary>
public class NetAPI
{
    #region v0
    /// <summary>
    /// Authorization code fetch and check, under user/auth and user/check.
    /// </summary>
    public const string GET_AUTHORIZATION = "user/auth/v1/code/get";
    public const string CHECK_AUTHORIZATION = "user/check/v1/code/check";
    #endregion

    #region v1
    /// <summary>
    /// Login and registration by account password, third-party account, or mobile or email code.
    /// </summary>
    public const string LOGIN = "user/login/v1/account/pwd/login";
    public const string THIRDREGISTER = "user/register/v1/third/register";
    public const string GET_TELCODE = "user/register/v1/mobile/code/get";
    public const string GET_EMAILCODE = "user/register/v1/email/code/get";
    public const string GET_TELREGIST = "user/register/v1/mobile/register";
    public const string GET_EMAILREGIST = "user/register/v1/email/register";
    public const string TEL_VERIFICATIONCODELOGIN = "user/login/v1/mobile/code/login";
    public const string EMAIL_VERIFICATIONCODELOGIN = "user/login/v1/email/code/login";
    /// <summary>
    /// Login password recovery by mobile or email; both paths end in pwd/found.
    /// </summary>
    public const string GET_TELFINDLOGINPASSWORD = "user/login/v1/mobile/pwd/found";
    public const string GET_EMAILFINDLOGINPASSWORD = "user/login/v1/email/pwd/found";
    /// <summary>
    /// Payment password reset and set, under asset/account, with the code sent by message or by
    /// email.
    /// </summary>
    public const string PAYPHONEVERIFICATIONCODE = "asset/account/v1/pwd/reset/msg/send";
    public const string CHANGEPAYPASSWORD = "asset/account/v1/pwd/reset";
    public const string PAYSETPASSWORD = "asset/account/v1/pwd/set";
    public const string BINDTEL = "user/info/v1/mobile/bind";
    /// <summary>
    /// Buddy paths under user/buddy: list, invites, status update, invite, search, contacts upload,
    /// and info get, update and delete.
    /// </summary>
    public const string GET_QCFRIENDLIST = "user/buddy/v1/list";
    public const string GET_ADDNEWFRIEND = "user/buddy/v1/invite/list";
    public const string RECIVEFRIEND = "user/buddy/v1/status/update";
    public const string ADDFRIEND = "user/buddy/v1/buddy/invite";
    public const string SEARCHFRIEND = "user/buddy/v1/user/list";
    /// <summary>
    /// Named GET, but the path ends in address/book/upload.
    /// </summary>
    public const string GET_ADDRESSBOOKFRIEND = "user/buddy/v1/address/book/upload";
    public const string GET_QCFRIEND = "user/buddy/v1/info/get";
    public const string SET_QCFRIENDDATA = "user/buddy/v1/info/update";
    public const string DELETE_QCFRIEND = "user/buddy/v1/info/del";
    public const string PAYEMAILVERIFICATIONCODE = "asset/account/v1/pwd/reset/email/send";
    /// <summary>
    /// Order, payment and recharge paths across asset/exchange, asset/recharge and build/user.
    /// </summary>
    public const string PREPAYMENT = "asset/exchange/v1/order/generate";
    public const string ORDERID = "build/user/v1/order/pay/pre/info/get";
    public const string PAYOK = "asset/exchange/v1/order/pay";
    public const string RECHARGE = "asset/recharge/v1/app/pay";
    public const string QUERYACCOUNT = "asset/account/v1/balance/get";
    public const string MONEYMODEL = "asset/account/v1/recharge/template/list";
    public const string QRCODEADDFRIEND = "user/buddy/v1/qrbuddy/invite";
    /// <summary>
    /// Same path as ADDFRIEND.
    /// </summary>
    public const string QRCODERESULTADDFREIND = "user/buddy/v1/buddy/invite";
    public const string GETALLUSERINFO = "build/user/v1/info/get";
    public const string BINDEMAIL = "user/info/v1/email/bind";
    public const string CHANGENICKNAME = "user/info/v1/nickname/update";
    /// <summary>
    /// Same path as QUERYACCOUNT.
    /// </summary>
    public const string CHECKMYASSETS = "asset/account/v1/balance/get";
    public const string OLDMOBILEGETCODE = "user/info/v1/mobile/check";
    /// <summary>
    /// Same path as GET_TELCODE.
    /// </summary>
    public const string OLDTELCODE = "user/register/v1/mobile/code/get";
    public const string CHANGEBINDTEL = "user/info/v1/mobile/change";
    public const string CHANGEBINDEMAIL = "user/info/v1/email/change";
    public const string MESSAGESHARE = "resource/share/v1/msg/send";
    public const string GETORDERS = "build/user/v1/order/list";
    public const string CHANGELOGINPASSWORD = "user/info/v1/mobile/pwd/change";
    /// <summary>
    /// House collection, home setting, village search and house list.
    /// </summary>
    public const string GETHOUSECOLLECTIONLIST = "build/user/v1/store/house/list";
    public const string SETTINGMYHOME = "build/user/v1/home/update";
    public const string COMMUNITYSERACH = "resource/village/v1/search";
    public const string HOUSESERACH = "resource/house/v1/list";
    public const string USERLOGOUT = "user/logout/v1/user/out";
    public const string CANCELCOLLECTION = "build/user/v1/store/house/update";
    public const string GETBILLLIST = "asset/account/v1/balance/bill/list";
    /// <summary>
    /// Shared 4D data and messages under resource/user, build/shareRecord and resource/shareRecord.
    /// </summary>
    public const string GETFOURDMESSAGE = "resource/user/v1/share/data/list";
    public const string DELETEQFORD = "resource/user/v1/share/data/remove";
    public const string GETMAINMESSAGE = "build/shareRecord/v1/msg/list";
    public const string COLLECTMESSAGE = "build/user/v1/store/msg/update";
    public const string DELETEMESSAGE = "resource/shareRecord/v1/msg/remove";
    public const string FAMILYMESSAGE = "message/system/v1/sys/list";
    public const string ADDMY4DMESSAGE = "resource/user/v1/share/data/add";
    public const string SHAREMESSAGESEND = "resource/shareRecord/v1/msg/add";
    public const string GET4DMESSAGEDETAILS = "build/store/v1/store/getById";
    public const string HOUSEDOWNLOAD = "build/house/v1/housefile/download";
    /// <summary>
    /// Same path as ORDERID.
    /// </summary>
    public const string GETPAYMENT = "build/user/v1/order/pay/pre/info/get";
    /// <summary>
    /// Path under message/living ending in wait/get.
    /// </summary>
    public const string HEARTBEATLINK = "message/living/v1/wait/get";
    public const string GETMYFOURD = "build/user/v1/store/msg/list";
    public const string CREATCOMMUNITY = "resource/village/v1/check/save";
    /// <summary>
    /// File upload and house submission paths under resource.
    /// </summary>
    public const string UPLOAD = "resource/common/v1/static/file/upload";
    public const string UPLOADHOUSEPIC = "resource/house/v1/check/save";
    public const string ISFREEUPLOAD = "build/house/v1/add/isfree/get";
    public const string REUPLOAD = "resource/house/v1/check/get";
    public const string GET_4DMESSAGEDETAILS = "build/shareRecord/v1/msg/getById";
    public const string GET_QC4DDETAILS = "resource/user/v1/share/data/get";
    public const string CHANGEAVATAR = "user/info/v1/avatar/update";
    public const string HOUSEGET= "resource/house/v1/user/home/get";
    public const string PREHOUSEDOWNLOAD = "build/house/v1/order/build";
    public const string GETUNITDETAILS = "build/house/v1/house/info";
    /// <summary>
    /// Same path as ADDMY4DMESSAGE.
    /// </summary>
    public const string NETSAVEDATA = "resource/user/v1/share/data/add";
    #endregion
}
