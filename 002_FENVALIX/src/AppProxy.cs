/*************************************
 * 描述:整个 app 过程中用到的参照, uiproxy 也可以定义为全局的， 业务逻辑差不多。
 * 
 * 
 * 
 * *************************************/
using UnityEngine;
using PureMVC.Core;
using PureMVC.Patterns;
using System.Data;
using System.Collections.Generic;
using RALNOZA.Core.Main;
using Mono.Data.Sqlite;
using NIM;
using NIM.Session;
using NIM.Messagelog;
using Newtonsoft.Json;
using UnityEngine.UI;
using RALNOZA.Manager.Net;
using BestHTTP;
using LitJson;
using RALNOZA.Core.Manager;

/// <summary>
/// AppProxy is a PureMVC proxy that holds state shared across the whole app and builds the server
/// requests the app sends. Some property setters broadcast "data_change_event" with the new value
/// as body and a type name; others store the value silently; several getters create an empty VO on
/// first read. Each request method fills a QCNetRequest with an api path, an HTTP method and
/// parameters, and queues it on QCNetManager.instance. Replies are not handled in this class, and
/// the optional type tag tells apart requests that share one api path.
/// </summary>
public class AppProxy : Proxy 
{  
	/// <summary>
	/// Holds the authorization code as a string. "-2" is both the starting value and the value
	/// ResetAuthCode puts back.
	/// </summary>
	private string _authorization = "-2";
	/// <summary>
	/// The new modifier hides the base Proxy's NAME. The instance property looks the proxy up in
	/// the facade by this value, so that lookup only finds a proxy registered under "AppProxy".
	/// </summary>
	public new const string NAME = "AppProxy";

	//登陆接收数据结构
	private BackLoginVO _backLoginVO;

	//登陆玩家自己信息 
	private GetAllUserInfoVO _getalluserinfoVO;

	//请求奇友列表返回数据结构
	private LocalQiFriends _backQiFriends;

	//请求单个奇友详细信息返回数据结构
	private BackQiFriendDataVO _backqfriend;

	//请求小区查询返回数据结构
	private UploadHousePicVO _uploadhousepicvo;

	//请求小区查询返回数据结构
	private OverallVO _overallvo;

	//选择小区参数结果
	private SelectVO _selectvo;

	//上传小区经纬度
	private SaveCommunityLoglatVO _savecommunityloglatvo;
	/// <summary>
	/// Created on the first read of payfordistinguish, like the other lazily built VOs below.
	/// </summary>
	private PayForDistinguish _payfordistinguish;

	//搜索新的奇友返回数据结构
	private LocalBackAddNewQiFriendsVO _backAddNewQiFriends;

	//分享的时候角色搜索数据结构
	private LocalSearchFriendVO _backSearchFriends;

	//分享的时候角色搜索数据结构
	private LocalBackAddressBookFriendVO _backAddressBookFriends;

	//二维码邀请好友返回数据
	private BackQRCodeAddFriendVO _backqrcodeaddfriendvo;

	//拉取角色购买方案的订单
	private LocalMyPlanOrders _backmyplanorders;

	/// <summary>
	/// Cache behind AuthorizationRequest. It is built once and then reused, so its parameters are
	/// the ones read at the first access.
	/// </summary>
	private QCNetRequest _authorizationRequest;
	//第三方登陆返回数据结构
	private BackThirdLoginVo _backThirdLoginVO;

	/// <summary>
	/// The friend currently being chatted with. Its buddyUserId becomes the ReceiverID of every NIM
	/// message sent from this class, so it must be assigned before any WYIM_OnSend method runs.
	/// </summary>
	private QiFriend _friendData;
	/// <summary>
	/// Only stored and returned through WYIM_ImageData. WYIM_OnSendImageMessage takes its image
	/// data as a parameter and does not read this field.
	/// </summary>
	private ChatImageData _nimImageData;
	private NIM.NIMMessageType _nimMessageType;
	/// <summary>
	/// Cached result of the facade lookup in instance. It stays null until a lookup returns an
	/// AppProxy.
	/// </summary>
	private static AppProxy _instance;

	/// <summary>
	/// Unread message counts keyed by a string the caller chooses. SetUnreadCountDic inserts or
	/// overwrites, UnreadCountDicClear empties it, and GetUnreadCountDic returns this same
	/// dictionary rather than a copy.
	/// </summary>
	Dictionary<string, int> _unreadCountDic=new Dictionary<string, int>();

	/// <summary>
	/// The parameter called NAME shadows the class constant and defaults to an empty string. It is
	/// passed to the PureMVC Proxy base together with data, unchanged.
	/// </summary>
	public AppProxy(string NAME = "", object data = null) : base(NAME, data)
	{
	}

	/// <summary>
	/// Observers learn of changes through "data_change_event" with type "Authorization" and the new
	/// code as the notification body.
	/// </summary>
	public string authorization
	{
		get
		{
			return this._authorization;
		}
		set
		{
			// An equal value returns early, so assigning the code it already holds sends no
			// notification. For example, setting "-2" while the field is "-2" is silent.
			if (this._authorization == value)
			{
				return;
			}
			this._authorization = value;
			// Sent after the field is updated, so an observer that reads authorization during the
			// notification already sees the new code.
			base.SendNotification("data_change_event", this._authorization, "Authorization");
		}
	}
	/// <summary>
	/// Assigns through the property rather than the field, so observers are notified only if the
	/// code actually changes. It then removes the copy persisted under "qc_auth_code" through
	/// PlayerPrefsManager.
	/// </summary>
	public void ResetAuthCode()
	{
		authorization = "-2";
		var authorcode = "qc_auth_code";
		if (!string.IsNullOrEmpty(authorcode))
		{
			PlayerPrefsManager.DeleteKey(authorcode);
		}
	}
	/// <summary>
	/// Unlike authorization, this setter has no equality check. Every assignment broadcasts
	/// "data_change_event" with type "BackLoginVO", including assigning null or the same object
	/// again.
	/// </summary>
	public BackLoginVO backLoginVO {
		get {
			return this._backLoginVO;
		}
		set {
			this._backLoginVO = value;
			base.SendNotification ("data_change_event", this._backLoginVO, "BackLoginVO");
		}
	}
	/// <summary>
	/// ChangeTel, ChangeEmail, ChangeNickname, ChangeAvatarUrl and ChangeMyHome edit the cached
	/// user info in place and send neither a notification nor a request. They need getalluserinfoVO
	/// to have been assigned first, otherwise the dereference throws NullReferenceException.
	/// </summary>
	public void ChangeTel(string telNum)
	{
		this._getalluserinfoVO.mobile = telNum;
	}

	/// <summary>
	/// Changes only the local copy. The requests that change the email on the server are built by
	/// Send_BindEmail and Send_ChangeBindEmail.
	/// </summary>
	public void ChangeEmail(string email)
	{
		this._getalluserinfoVO.email = email;
	}
	#region 设置MyHome物业参数

	/// <summary>
	/// Copies the home-related fields of hotel into the cached user info: house id, full address,
	/// village name, picture url and both coordinates. hotel must be non-null, since every line
	/// dereferences it.
	/// </summary>
	public void ChangeMyHome(Hotel hotel)
	{
		this._getalluserinfoVO.homeHouseId = hotel.homeHouseId;
		this._getalluserinfoVO.addr = hotel.addrFullInfo;
		this._getalluserinfoVO.isSet = 1;  //设置后为1 默认为0 
		this._getalluserinfoVO.villageName = hotel.villageName;
		this._getalluserinfoVO.housePicUrl = hotel.housePicUrl;

		this._getalluserinfoVO.latitude = hotel.latitude;
		this._getalluserinfoVO.longitude = hotel.longitude;
		this._getalluserinfoVO.isSet = 1;
	}
	#endregion

	#region 改变昵称

	/// <summary>
	/// Local only. Send_ChangeNickname is the method that queues the server update.
	/// </summary>
	public void ChangeNickname(string nickName)
	{
		this._getalluserinfoVO.nickName = nickName ;
	}
	#endregion

	//登陆玩家自己信息 
	public GetAllUserInfoVO getalluserinfoVO {
		// Plain storage with no notification. Send_WYIMLogin reads userId and imToken from this
		// object, and the Change methods above write into it.
		get {
			return this._getalluserinfoVO;
		}
		set {
			this._getalluserinfoVO = value;
		}
	}
	#region 设置个人头像
	/// <summary>
	/// Local only. ChangeAvatar is the method that queues the avatar update request.
	/// </summary>
	public void ChangeAvatarUrl(string avatar)
	{
		this._getalluserinfoVO.avatar = avatar;
	}
	#endregion
	//请求奇友列表返回数据结构
	public LocalQiFriends backQiFriends {
		// This holder and the other result holders without a null check in their getter return
		// null until something assigns them.
		get {
			return this._backQiFriends;
		}
		set {
			this._backQiFriends = value;
		}
	}
	//请求单个奇友详细信息返回数据结构
	public BackQiFriendDataVO backqfriend {
		get {
			return this._backqfriend;
		}
		set {
			this._backqfriend = value;
		}
	}
	//发送的时候需要供用户重复使用及修改
	public UploadHousePicVO uploadhousepicvo {
		// This getter never returns null. The first read, or the first read after null is
		// assigned, creates an empty UploadHousePicVO, and later reads share that object. Fields
		// filled in by one caller are therefore seen by the next until the object is replaced.
		get {
			if (this._uploadhousepicvo == null) {
				this._uploadhousepicvo = new UploadHousePicVO ();
			}
			return this._uploadhousepicvo;
		}
		set {
			this._uploadhousepicvo = value;
		}
	}
	//发送的时候需要供用户重复使用及修改
	public OverallVO overallvo {
		// Same lazy pattern as uploadhousepicvo: an empty OverallVO is created on demand and then
		// shared.
		get {
			if (this._overallvo == null) {
				this._overallvo = new OverallVO ();
			}
			return this._overallvo;
		}
		set {
			this._overallvo = value;
		}
	}
	//请求小区查询返回数据结构
	public SelectVO selectvo {
		// Same lazy pattern: an empty SelectVO is created on demand and then shared.
		get {
			if (this._selectvo == null) {
				this._selectvo = new SelectVO ();
			}
			return this._selectvo;
		}
		set {
			this._selectvo = value;
		}
	}
	//请求小区查询返回数据结构
	public SaveCommunityLoglatVO savecommunityloglatvo {
		// Same lazy pattern: an empty SaveCommunityLoglatVO is created on demand and then shared.
		get {
			if (this._savecommunityloglatvo == null) {
				this._savecommunityloglatvo = new SaveCommunityLoglatVO ();
			}
			return this._savecommunityloglatvo;
		}
		set {
			this._savecommunityloglatvo = value;
		}
	}
	//免费版服务器是否存在
	public PayForDistinguish payfordistinguish {
		// Same lazy pattern: an empty PayForDistinguish is created on demand and then shared.
		get {
			if (this._payfordistinguish == null) {
				this._payfordistinguish = new PayForDistinguish ();
			}
			return this._payfordistinguish;
		}
		set {
			this._payfordistinguish = value;
		}
	}

	//搜索新的奇友返回数据结构
	public LocalBackAddNewQiFriendsVO backAddNewQiFriends {
		get {
			return this._backAddNewQiFriends;
		}
		set {
			this._backAddNewQiFriends = value;
		}
	}
	//分享的时候角色搜索数据结构
	public LocalSearchFriendVO backSearchFriends {
		get {
			return this._backSearchFriends;
		}
		set {
			this._backSearchFriends = value;
		}
	}
	//分享的时候角色搜索数据结构
	public LocalBackAddressBookFriendVO backAddressBookFriends {
		get {
			return this._backAddressBookFriends;
		}
		set {
			this._backAddressBookFriends = value;
		}
	}
	//二维码邀请好友返回数据
	public BackQRCodeAddFriendVO backqrcodeaddfriendvo {
		get {
			return this._backqrcodeaddfriendvo;
		}
		set {
			this._backqrcodeaddfriendvo = value;
		}
	}
	//拉取角色购买方案的订单
	public LocalMyPlanOrders backmyplanorders {
		get {
			return this._backmyplanorders;
		}
		set {
			this._backmyplanorders = value;
		}
	}
	//新授权获取
	public QCNetRequest AuthorizationRequest
	{
		get
		{
			// Built only on the first read, and every later read returns the same request object.
			// The phone number, device model, OS, platform and version are captured at that
			// moment, so a phone number saved afterwards is not picked up. The getter only builds
			// the request and does not queue it.
			if (_authorizationRequest == null)
			{
				_authorizationRequest = new QCNetRequest();
				_authorizationRequest.api = "user/auth/v1/code/get";
				_authorizationRequest.httpMethods =  HTTPMethods.Post;
				// appId 6 and netApp 0 are fixed values sent with every authorization request.
				_authorizationRequest.AddData("appId", 6);
				// Read from PlayerPrefsManager under "phone_number". Whatever that call returns
				// when nothing is stored is what gets sent.
				_authorizationRequest.AddData("mobile", PlayerPrefsManager.GetString("phone_number"));
				_authorizationRequest.AddData("model", SystemInfo.deviceModel);
				_authorizationRequest.AddData("netApp", 0);
				_authorizationRequest.AddData("os", SystemInfo.operatingSystem);
				_authorizationRequest.AddData("source", FilesPathUtil.GetPlatform());
				_authorizationRequest.AddData("version", QCConfig.version);
			}
			return _authorizationRequest;
		}
	}

	#region 授权更新
	//新授权检查
	public void Send_CheckAuthCode()
	{
		// GET with no parameters. Like every request method here it only queues the request, and
		// the reply is not handled in this class.
		QCNetRequest vo = new QCNetRequest();
		vo.api = "user/check/v1/code/check";
		vo.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add(vo);
	}

	#endregion
	public void Send_Login(SendQCLoginVO vo)
    {
        // Password login. appCode comes from QCConfig.appName rather than from vo, and loginName
        // and pwd are passed through exactly as given.
        QCNetRequest loginRequest = new QCNetRequest();
        loginRequest.api = "user/login/v1/account/pwd/login";
        loginRequest.httpMethods = HTTPMethods.Post;
		loginRequest.AddData("appCode", QCConfig.appName);
		loginRequest.AddData("loginName", vo.loginName);
        loginRequest.AddData("pwd", vo.pwd);
		QCNetManager.instance.Add( loginRequest );
	}

	#region 奇友
	/// <summary>
    /// 从服务器获取好友基础数据列表 无需携带参数
    /// </summary>
    public void Send_Qifriends()
	{
		// GET with no parameters. The friend list that comes back is not stored here;
		// backQiFriends is assigned from outside.
		QCNetRequest vo = new QCNetRequest();
		vo.api = "user/buddy/v1/list";
		vo.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add(vo);
	}
	/// <summary>
	/// 获取单个好友详细信息
	/// </summary>
	/// <param name="vo"></param>
	public void Send_Qifriend(SendQFriendVO vo)
	{
		QCNetRequest qifriendrequest = new QCNetRequest();
		qifriendrequest.api = "user/buddy/v1/info/get";
		// Copies the caller's vo.type onto the request, so the reply can be told apart from other
		// requests to the same api path.
		qifriendrequest.type = vo.type;
		qifriendrequest.AddData("buddyUserId", vo.buddyUserId);
		qifriendrequest.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add(qifriendrequest);
	}
	/// <summary>
	/// 获取新的奇友 (即邀请列表)
	/// </summary>
	public void Send_Newfriend()
	{
		// GET with no parameters for the pending invitation list.
		QCNetRequest newfriendrequest = new QCNetRequest();
		newfriendrequest.api = "user/buddy/v1/invite/list";
		newfriendrequest.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add(newfriendrequest);
	}
	/// <summary>
	/// 添加好友接受请求
	/// </summary>
	/// <param name="vo"></param>
	public void Send_Recive(SendReciveFriendVO vo) 
	{ 
		// Posts the invitation id and vo.status unchanged. Which status values the server accepts
		// is not checked here.
		QCNetRequest recive = new QCNetRequest ();
		recive.api = "user/buddy/v1/status/update";
		recive.AddData ("id", vo.id);
		recive.AddData ("status", vo.status);
		recive.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (recive);
	}

	/// <summary>
	/// 搜索好友
	/// </summary>
	/// <param name="vo"></param>
	public void Send_Search(SendSearchFriendVO vo) 
	{ 
		// Posts vo.field as the only search parameter.
		QCNetRequest search = new QCNetRequest ();
		search.api = "user/buddy/v1/user/list";
		search.AddData("field",vo.field);
		search.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (search);
	}
	/// <summary>
	/// 邀请添加好友
	/// </summary>
	/// <param name="vo"></param>
	public void Send_AddFriend(SendAddFriendVO vo) 
	{ 
		// Same api path and parameter names as Send_QRCodeResultAddFriend. This one reads
		// vo.appid, while the QR variant reads vo.appId from its own VO type.
		QCNetRequest addFriendRequest = new QCNetRequest();
		addFriendRequest.api = "user/buddy/v1/buddy/invite";
		addFriendRequest.AddData ("userId", vo.userId);
		addFriendRequest.AddData ("appId", vo.appid);
		addFriendRequest.AddData ("content", vo.content);
		addFriendRequest.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (addFriendRequest);
	}
	/// <summary>
	/// 奇友名片设置
	/// </summary>
	/// <param name="vo"></param>
	public void Send_QifriendSet(SendQFriendSetVO vo) 
	{ 
		// All four card settings are sent together as given, so a caller changing one setting
		// still supplies the other three.
		QCNetRequest add = new QCNetRequest ();
		add.api = "user/buddy/v1/info/update";
		add.AddData ("buddyUserId", vo.buddyUserId);
		add.AddData ("isCome", vo.isCome);
		add.AddData ("showMessage", vo.showMessage);
		add.AddData ("buddyNode", vo.buddyNode);
		add.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (add);
	}
	/// <summary>
	/// 奇友删除
	/// </summary>
	/// <param name="vo"></param>
	public void Send_DeleteQifriend(SendDeleteQFriendVO vo) 
	{ 
		// Deletion is requested with GET, carrying buddyUserId as its only parameter.
		QCNetRequest delete = new QCNetRequest ();
		delete.api = "user/buddy/v1/info/del";
		delete.AddData ("buddyUserId", vo.buddyUserId);
		delete.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add (delete);
	}
	/// <summary>
	/// 添加通讯录奇友
	/// </summary>
	/// <param name="vo"></param>
	public void Send_AddressBookFriend(SendAddressBookFriendVO vo) 
	{ 
		// phoneList is posted in whatever form SendAddressBookFriendVO holds it; nothing is
		// serialized here.
		QCNetRequest AddressBook = new QCNetRequest ();
		AddressBook.api = "user/buddy/v1/address/book/upload";
		AddressBook.AddData ("phoneList", vo.phoneList);
		AddressBook.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (AddressBook);
	}
	#endregion
	/// <summary>
	/// 注册获取验证码
	/// </summary>
	/// <param name="vo"></param>
	public void Send_GetTelCode(SendGetTelCodeVO vo) 
	{ 
		// Send_GetTelCode and Get_OldMobileCode build identical requests with mobile, type and
		// areaCode. Send_GetTelCode1 hits the same path but leaves out areaCode.
		QCNetRequest GetTelCode = new QCNetRequest ();
		GetTelCode.api = "user/register/v1/mobile/code/get";
		GetTelCode.httpMethods = HTTPMethods.Get;
		GetTelCode.AddData ("mobile", vo.mobile);
		GetTelCode.AddData ("type", vo.type);
		GetTelCode.AddData ("areaCode", vo.areaCode);
		QCNetManager.instance.Add (GetTelCode);
	}
	/// <summary>
	/// 旧的手机验证码请求方式
	/// </summary>
	/// <param name="vo"></param>
	public void Send_GetTelCode1(SendGetTelCodeVO vo) 
	{ 
		// Same path and method as Send_GetTelCode, without the areaCode parameter.
		QCNetRequest GetTelCode = new QCNetRequest ();
		GetTelCode.api = "user/register/v1/mobile/code/get";
		GetTelCode.httpMethods = HTTPMethods.Get;
		GetTelCode.AddData ("mobile", vo.mobile);
		GetTelCode.AddData ("type", vo.type);
		QCNetManager.instance.Add (GetTelCode);
	}
	/// <summary>
	/// 获取邮箱验证码
	/// </summary>
	/// <param name="vo"></param>
	public void Send_GetEmailCode(SendGetEmailCodeVO vo) 
	{ 
		// Email counterpart of Send_GetTelCode: the email replaces mobile, and there is no area
		// code.
		QCNetRequest GetEmailCode = new QCNetRequest ();
		GetEmailCode.api = "user/register/v1/email/code/get";
		GetEmailCode.httpMethods = HTTPMethods.Get;
		GetEmailCode.AddData ("email", vo.email);
		GetEmailCode.AddData ("type", vo.type);
		QCNetManager.instance.Add (GetEmailCode);
	}
	public void Send_GetTelRegist(SendTelRegistVO vo) 
	{ 
		// Phone registration sends area code, mobile, the verification code and the password
		// together in one POST.
		QCNetRequest TelRegist = new QCNetRequest ();
		TelRegist.api = "user/register/v1/mobile/register";
		TelRegist.httpMethods = HTTPMethods.Post;
		TelRegist.AddData ("areaCode", vo.areaCode);
		TelRegist.AddData ("mobile", vo.mobile);
		TelRegist.AddData ("verificationCode", vo.verificationCode);
		TelRegist.AddData ("password", vo.password);
		QCNetManager.instance.Add (TelRegist);
	}
	public void Send_GetEmailRegist(SendEmailRegistVO vo) 
	{ 
		// Email registration: same shape as phone registration, with email in place of areaCode
		// and mobile.
		QCNetRequest EmailRegist = new QCNetRequest ();
		EmailRegist.api = "user/register/v1/email/register";
		EmailRegist.httpMethods = HTTPMethods.Post;
		EmailRegist.AddData ("email", vo.email);
		EmailRegist.AddData ("verificationCode", vo.verificationCode);
		EmailRegist.AddData ("password", vo.password);
		QCNetManager.instance.Add (EmailRegist);
	}

	/// <summary>
	/// 手机验证码 登陆
	/// </summary>
	/// <param name="vo"></param>
	#region 验证码登陆
	public void Send_TelVerificationCodeLogin(SendTelVerificationCodeLoginVO vo) 
	{ 
		// Code login for a phone number. The email variant below differs only in its api path.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/login/v1/mobile/code/login";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("loginName", vo.loginName);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}
	#endregion
	/// <summary>
	/// 邮箱验证码登陆
	/// </summary>
	/// <param name="vo"></param>
	public void Send_EmailVerificationCodeLogin(SendEmailVerificationCodeLoginVO vo) 
	{ 
		// Email code login posts loginName and verificationCode, the same two parameters as the
		// phone variant.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/login/v1/email/code/login";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("loginName", vo.loginName);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}

	#region 修改登陆密码
	public void Send_GetTelFindLoginPassword(SendTelFindLoginPasswordVO vo) 
	{ 
		// Resets the login password with a phone code. Area code, mobile, new password and code go
		// in one POST.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/login/v1/mobile/pwd/found";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("areaCode", vo.areaCode);
		request.AddData ("mobile", vo.mobile);
		request.AddData ("password", vo.password);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}
	#endregion
	public void Send_GetEmailFindLoginPassword(SendEmailFindLoginPasswordVO vo) 
	{ 
		// Email counterpart of the phone password reset, without an area code.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/login/v1/email/pwd/found";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("email", vo.email);
		request.AddData ("password", vo.password);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}

	#region 绑定手机
	public void Send_BindTel(SendBindTelVO vo) 
	{ 
		// Send_BindTel, Send_BindTel1 and Send_OtherBindTel post identical parameters to the same
		// path. They differ only in the type tag, which is none here, "NOBINDTEL" and "bindtel",
		// and that tag is what tells their replies apart.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/mobile/bind";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("mobile", vo.mobile);
		request.AddData ("areaCode", vo.areaCode);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}
	#endregion
	#region 绑定手机协议
	public void Send_BindTel1(SendBindTelVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/mobile/bind";
		// "NOBINDTEL" is the only difference from Send_BindTel.
		request.type = "NOBINDTEL";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("mobile", vo.mobile);
		request.AddData ("areaCode", vo.areaCode);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}

	#endregion
	#region 外部绑定手机协议
	public void Send_OtherBindTel(SendBindTelVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "bindtel" is the only difference from Send_BindTel.
		request.type = "bindtel";
		request.api = "user/info/v1/mobile/bind";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("mobile", vo.mobile);
		request.AddData ("areaCode", vo.areaCode);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}

	#endregion

	#region 绑定/修改 支付密码
	/// <summary>
	/// 绑定/修改手机验证码获取
	/// </summary>
	public void Send_PayPhoneVerificationCode() 
	{ 
		// No parameters are attached; the request is just the api path and POST.
		QCNetRequest request = new QCNetRequest ();
		request.api = "asset/account/v1/pwd/reset/msg/send";
		request.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 绑定/修改邮箱验证码获取
	/// </summary>
	public void Send_PayEmailVerificationCode() 
	{ 
		// Email counterpart with no parameters, posted to the email send path.
		QCNetRequest request = new QCNetRequest ();
		request.api = "asset/account/v1/pwd/reset/email/send";
		request.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 手机验证码修改密码
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PayPhoneChangePasswordCode(SendPayChangePasswordCodeVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Four methods share asset/account/v1/pwd/reset. "PhoneValidate" and "EmailValidate" send
		// only validateCode, while "ValidateAndPwd" and "My_MobileChange" also send pwd and
		// repeatPwd.
		request.type = "PhoneValidate";
		request.api = "asset/account/v1/pwd/reset";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("validateCode", vo.VerificationCode);
		QCNetManager.instance.Add (request);
	}
	#region 修改密码
	public void Send_PayChangePassword(SendPayChangePasswordCodeVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Sends the code together with both password entries. No comparison of Paypassword and
		// PayAgainpassword is done here.
		request.type = "ValidateAndPwd";
		request.api = "asset/account/v1/pwd/reset";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("validateCode", vo.VerificationCode);
		request.AddData ("pwd", vo.Paypassword);
		request.AddData ("repeatPwd", vo.PayAgainpassword);
		QCNetManager.instance.Add (request);
	}
	public void Send_MobilePayChangePassword(SendPayChangePasswordCodeVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Same three parameters as Send_PayChangePassword; only the type tag "My_MobileChange"
		// differs.
		request.type = "My_MobileChange";
		request.api = "asset/account/v1/pwd/reset";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("validateCode", vo.VerificationCode);
		request.AddData ("pwd", vo.Paypassword);
		request.AddData ("repeatPwd", vo.PayAgainpassword);
		QCNetManager.instance.Add (request);
	}
	#endregion

	/// <summary>
	/// 邮箱验证码修改密码
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PayEmailChangePasswordCode(SendPayChangePasswordCodeVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Identical to the phone variant except for the type tag "EmailValidate".
		request.type = "EmailValidate";
		request.api = "asset/account/v1/pwd/reset";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("validateCode", vo.VerificationCode);
		QCNetManager.instance.Add (request);
	}

	#region 支付
	/// <summary>
	/// 填写支付预支订单信息
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PayMent(SendPaymentVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Same path, method and parameter as Send_GetPayID. This one takes the order id from a VO
		// instead of a string.
		request.api = "build/user/v1/order/pay/pre/info/get";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", vo.orderId);
		QCNetManager.instance.Add (request);
	}

	#endregion
	/// <summary>
	/// 首次设置支付密码
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PaySetPasswordCode(SendPaySetPasswordVO vo) 
	{ 
		// First-time pay password. Both entries are posted as given, and whether they match is not
		// checked here.
		QCNetRequest request = new QCNetRequest ();
		request.api = "asset/account/v1/pwd/set";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("pwd", vo.PayPassword);
		request.AddData ("repeatPwd", vo.PayAgainPassword);
		QCNetManager.instance.Add (request);
	}
	#endregion
	/// <summary>
	/// 统一下单预支付接口
	/// </summary>
	/// <param name="orderId"></param>
	public void Send_GetPayID(string orderId) 
	{ 
		// Takes orderId directly and builds the same GET as Send_PayMent.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/user/v1/order/pay/pre/info/get";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", orderId);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	///  交易下单返回数据
	/// </summary>
	/// <param name="encryptData"></param>
	public void Send_PayPREPAYMENT (string encryptData) 
	{ 
		// encryptData is posted unchanged as an opaque string.
		QCNetRequest request = new QCNetRequest ();
		request.api = "asset/exchange/v1/order/generate";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("encryptData", encryptData);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 支付确认接口
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PayOK (SendPayVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Send_PayOK and Send_PayOKDownload post the same payId and payPwd to the same path. Only
		// the type tag, "upload" or "download", differs.
		request.type = "upload";
		request.api = "asset/exchange/v1/order/pay";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("payId", vo.payId);
		request.AddData ("payPwd", vo.payPwd);
		QCNetManager.instance.Add (request);
	}

	/// <summary>
	/// 获取购买方案解密码
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PayOKDownload (SendPayVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "download" is the only difference from Send_PayOK.
		request.type = "download";
		request.api = "asset/exchange/v1/order/pay";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("payId", vo.payId);
		request.AddData ("payPwd", vo.payPwd);
		QCNetManager.instance.Add (request);
	}

	#region 充值请求
	//充值请求
	public void Send_RechargeZFB (SendRechargeVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Send_RechargeZFB and Send_RechargeWX differ only in the type tag. tradeType still comes
		// from vo, so the caller must set it to match the chosen channel.
		request.type = "ZFB";
		request.api = "asset/recharge/v1/app/pay";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("templateId", vo.templateId);
		request.AddData ("isTemplate", vo.isTemplate);
		request.AddData ("tradeType", vo.tradeType);
		QCNetManager.instance.Add (request);
	}
	//充值请求
	public void Send_RechargeWX (SendRechargeVO vo) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "WX" is the only difference from Send_RechargeZFB.
		request.type = "WX";
		request.api = "asset/recharge/v1/app/pay";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("templateId", vo.templateId);
		request.AddData ("isTemplate", vo.isTemplate);
		request.AddData ("tradeType", vo.tradeType);
		QCNetManager.instance.Add (request);
	}
	#endregion


	#region 我的钱包

	/// <summary>
	/// 查询钱包
	/// </summary>
	public void Send_QueryAccount()
	{ 
		QCNetRequest request = new QCNetRequest ();
		// Same path and method as Send_CheckMyAssets; both send no parameters and no type tag.
		request.api = "asset/account/v1/balance/get";
		request.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add (request);
	}

	/// <summary>
	/// 获取充值方案类型
	/// </summary>
	public void Send_MoneyModel()
	{ 
		QCNetRequest request = new QCNetRequest ();
		// GET with no parameters for the list of recharge templates.
		request.api = "asset/account/v1/recharge/template/list";
		request.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add (request);
	}
	#endregion
	#region 二维码添加好友
	/// <summary>
	/// 提交二维码扫码获取到的qrCode请求邀请
	/// </summary>
	/// <param name="qrCode">解码二维码获取到的json字符串内的qrCode.</param>
	public void Send_QRCodeAddFriend(string qrCode)
	{
		// Posts qrCode exactly as received; no parsing or validation happens here.
		QCNetRequest request= new QCNetRequest ();
		request.api = "user/buddy/v1/qrbuddy/invite";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("qrCode",qrCode);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 扫一扫 提交邀请内容
	/// </summary>
	/// <param name="vo"></param>
	public void Send_QRCodeResultAddFriend(SendQRCodeResultVO vo)
	{
		// Same path and parameters as Send_AddFriend, built from a SendQRCodeResultVO.
		QCNetRequest qr = new QCNetRequest();
		qr.api = "user/buddy/v1/buddy/invite";
		qr.httpMethods = HTTPMethods.Post;
		qr.AddData("userId", vo.userId);
		qr.AddData("appId", vo.appId);
		qr.AddData("content", vo.content);
		QCNetManager.instance.Add(qr);
	}

	#endregion
	/// <summary>
	///消息分享消息发送
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_ShareMessage(SendShareVO vo)
	{
		// Posts to resource/share/v1/msg/send with receiverList and houseShareList exactly as the
		// VO holds them. ShareMessageSend and ShareDemoMessage instead post to the shareRecord
		// path and serialize the lists to JSON first.
		QCNetRequest request = new QCNetRequest();
		request.api = "resource/share/v1/msg/send";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("receiverList",vo.receiverList);
		request.AddData ("houseShareList",vo.houseShareList);
		request.AddData ("type",vo.type);
		request.AddData ("title",vo.title);
		request.AddData ("periodDays",vo.periodDays);
		QCNetManager.instance .Add (request);
	}

	#region 消息内容部分接口


	/// <summary>
	/// 查看订单
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_Orders(SendOrdersVO vo)
	{
		// pageNo and pageSize are passed through without range checks.
		QCNetRequest request = new QCNetRequest();
		request.api = "build/user/v1/order/list";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("pageNo",vo.pageNo);
		request.AddData ("pageSize",vo.pageSize);
		QCNetManager.instance .Add (request);
	}
	/// <summary>
	/// 获取4D方案
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_FourD(SendFourDVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		// The type tag is the string form of vo.MsgType, so replies for different list kinds can
		// be told apart.
		request.type = vo.MsgType.ToString();
		request.api = "resource/user/v1/share/data/list";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("pageNo",vo.pageNo);
		request.AddData ("pageSize",vo.pageSize);
		request.AddData ("title",vo.title);
		request.AddData ("isShared",vo.isShared);//是否已分享
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 删除4D方案
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_DeleteFourD(SendDeleteQFourDVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		// Removal takes only the record id.
		request.api = "resource/user/v1/share/data/remove";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("id",vo.id);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 消息中心获取消息
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_MainMessage(SendMainMessageVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		request.api = "build/shareRecord/v1/msg/list";
		request.api = "build/shareRecord/v1/msg/list";
		// The type tag comes from vo.Msgtype, while the "type" parameter sent to the server comes
		// from vo.type; the two are separate fields.
		request.type = vo.Msgtype.ToString();
		request.api = "build/shareRecord/v1/msg/list";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("pageNo",vo.pageNO);
		request.AddData ("pageSize",vo.pageSize);
		request.AddData ("appId",vo.appId);
		request.AddData ("type",vo.type);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 收藏消息
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_CollectMessage(SendCollectMessageVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		// type is passed through unchanged.
		request.api = "build/user/v1/store/msg/update";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("shareRecordId",vo.shareRecordId);
		request.AddData ("type",vo.type);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 获取收藏的4d消息
	/// </summary>
	public void  Send_GetMyFourd()
	{
		QCNetRequest request = new QCNetRequest();
		// GET with no parameters for the stored 4D messages.
		request.api = "build/user/v1/store/msg/list";
		request.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 获取系统收消息
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_FamilyMessage(SendFamilyVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		// Pages through system messages using vo's pageNo and pageSize.
		request.api = "message/system/v1/sys/list";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("pageNo",vo.pageNo);
		request.AddData ("pageSize",vo.pageSize);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 删除分享消息中心消息
	/// </summary>
	/// <param name="vo"></param>
	public void  Send_DeleteMessage(SendDeleteMessageVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		// Removes one share record by its id.
		request.api = "resource/shareRecord/v1/msg/remove";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("id",vo.id);
		QCNetManager.instance.Add (request);
	}
	#endregion
	/// <summary>
	/// 第三方登陆返回数据
	/// </summary>
	public BackThirdLoginVo backThirdLoginVO {
		// Like backLoginVO, this setter always notifies, with type "BackThirdLoginVo", even when
		// the same object is assigned again.
		get {
			return this._backThirdLoginVO;
		}
		set {
			this._backThirdLoginVO = value;
			base.SendNotification ("data_change_event", this._backThirdLoginVO, "BackThirdLoginVo");
		}
	}

	#region 第三方登陆
	public void Send_ThirdLogin(ThirdRegVO vo) 
	{ 
		// Every field of the third-party registration comes straight from vo. The DebugConsole
		// line logs a fixed marker only, not the data.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/register/v1/third/register";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("openId", vo.openId);
		request.AddData ("accessToken", vo.accessToken);
		request.AddData ("refAccessToken", vo.refAccessToken);
		request.AddData ("type", vo.type);
		request.AddData ("appCode", vo.appCode);
		request.AddData ("url", vo.url);
		request.AddData ("sex", vo.sex);
		request.AddData ("nickName", vo.nickName);
		request.AddData ("qq", vo.qq);
		DebugConsole.Log("Send_Third");
		QCNetManager.instance.Add (request);
	}

	#endregion
	#region 获取自己所有信息
	public void Send_GetAllUserInfo()
	{
		QCNetRequest request = new QCNetRequest ();
		// GET with no parameters. getalluserinfoVO is not filled here; that property is assigned
		// from outside.
		request.api = "build/user/v1/info/get";
		request.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add (request);
	}
	#endregion
	/// <summary>
	/// 绑定邮箱
	/// </summary>
	/// <param name="vo"></param>
	public void Send_BindEmail(SendBindEmailVO vo) 
	{ 
		// Binds an email with its verification code in one POST.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/email/bind";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("email", vo.email);
		request.AddData ("verificationCode", vo.verificationCode);
		QCNetManager.instance.Add (request);
	}
	#region 验证旧手机验证码
	public void Send_OldMobileCode(string verificationCode)
	{
		// Posts only the code; the number it is checked against is not sent with it.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/mobile/check";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("verificationCode", verificationCode);
		QCNetManager.instance.Add (request);
	}
	#endregion
	/// <summary>
	/// 获取旧的验证码
	/// </summary>
	/// <param name="vo"></param>
	public void Get_OldMobileCode(SendGetTelCodeVO vo) 
	{ 
		// Builds a request identical to Send_GetTelCode: same path, method and three parameters.
		QCNetRequest GetTelCode = new QCNetRequest ();
		GetTelCode.api = "user/register/v1/mobile/code/get";
		GetTelCode.httpMethods = HTTPMethods.Get;
		GetTelCode.AddData ("mobile", vo.mobile);
		GetTelCode.AddData ("type", vo.type);
		GetTelCode.AddData ("areaCode", vo.areaCode);
		QCNetManager.instance.Add (GetTelCode);
	}



	#region
	/// <summary>
	/// 根据位置，小区名搜索获取小区列表
	/// </summary>
	/// <param name="vo"></param>
	public void Send_CommunitySearch(SendCommunitySelectListVO vo) 
	{ 
		// name and adcode are sent as given, including when empty.
		QCNetRequest request = new QCNetRequest ();
		request.api = "resource/village/v1/search";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("name", vo.name);
		request.AddData ("adcode", vo.adcode);
		QCNetManager.instance.Add (request);
	}


	#endregion

	#region 查找指定小区的有方案的户型
	/// <summary>
	/// 查找指定小区的有方案的户型
	/// </summary>
	/// <param name="vo"></param>
	public void Send_HouseSearch(SendCommunityYesHouseTypeVO vo) 
	{ 
		// All five parameters are sent even when zero, unlike Get_HouseCollection, which leaves
		// out zero filters.
		QCNetRequest request = new QCNetRequest ();
		request.api = "resource/house/v1/list";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("id", vo.id);
		request.AddData ("pageNo", vo.pageNo);
		request.AddData ("pageSize", vo.pageSize);
		request.AddData ("roomNum", vo.roomNum);
		request.AddData ("areaPeriod", vo.areaPeriod);
		QCNetManager.instance.Add (request);
	}
	#endregion

	#region 查看指定某小区户方案明细
	/// <summary>
	/// 查看指定某小区户方案明细
	/// </summary>
	/// <param name="vo"></param>
	public void Send_GetUnitDetails(SendCommunityInfoVO vo) 
	{ 
		// GET for one house's details by id.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/house/v1/house/info";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("id", vo.id);
		QCNetManager.instance.Add (request);
	}
	#endregion


	#region 创建小区
	/// <summary>
	/// 创建小区
	/// </summary>
	/// <param name="vo"></param>
	public void Send_CreatCommunity(SendCommunityCreatCommunityVO vo) 
	{ 
		// All nine community fields are posted as given, with coordinates passed through
		// unchanged.
		QCNetRequest request = new QCNetRequest ();
		request.api = "resource/village/v1/check/save";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("name", vo.name);
		request.AddData ("countryAdcode", vo.countryAdcode);
		request.AddData ("provinceAdcode", vo.provinceAdcode);
		request.AddData ("cityAdcode", vo.cityAdcode);
		request.AddData ("countyAdcode", vo.countyAdcode);
		request.AddData ("addr", vo.addr);
		request.AddData ("longitude", vo.longitude);
		request.AddData ("latitude", vo.latitude);
		request.AddData ("description", vo.description);
		QCNetManager.instance.Add (request);
	}
	#endregion
	#region 上传户型图
	/// <summary>
	///上传户型图
	/// </summary>
	/// <param name="vo"></param>
	public void Send_UploadHousePic(SendCommunityUploadHouseTypeVO vo) 
	{ 
		// Posts the uploaded picture url together with room count, village, house and area.
		QCNetRequest request = new QCNetRequest ();
		request.api = "resource/house/v1/check/save";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("userUploadUrl", vo.userUploadUrl);
		request.AddData ("roomNum", vo.roomNum);
		request.AddData ("villageId", vo.villageId);
		request.AddData ("houseId", vo.houseId);
		request.AddData ("area", vo.area);
		QCNetManager.instance.Add (request);
	}
	#endregion
	/// <summary>
	/// 预下单接口主要用于获取 主视图 下载
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PreHousedownload(SendPreHouseDownloadVO vo) 
	{ 
		// The five Send_PreHousedownload methods post the same houseId to
		// build/house/v1/order/build and differ only in the type tag. Without a suffix the tag is
		// "Main"; suffix 1 gives "House", 2 "FourD", 3 "HouseDetails" and 4 "SettingMyHome".
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/house/v1/order/build";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("houseId", vo.houseId);
		request.type = "Main";
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 预下单接口主要用于获取 4d导览图 下载
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PreHousedownload2(SendPreHouseDownloadVO vo) 
	{ 
		// "FourD" tag; otherwise identical to Send_PreHousedownload.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/house/v1/order/build";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("houseId", vo.houseId);
		request.type = "FourD";
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 预下单接口主要用于获取 楼盘详情全景 下载
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PreHousedownload1(SendPreHouseDownloadVO vo) 
	{ 
		// "House" tag; otherwise identical to Send_PreHousedownload.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/house/v1/order/build";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("houseId", vo.houseId);
		request.type = "House";
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 预下单接口主要用于获取 我的方案 下载
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PreHousedownload4(SendPreHouseDownloadVO vo) 
	{ 
		// "SettingMyHome" tag; otherwise identical to Send_PreHousedownload.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/house/v1/order/build";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("houseId", vo.houseId);
		request.type = "SettingMyHome";
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 预下单接口主要用于获取 楼盘详情 下载
	/// </summary>
	/// <param name="vo"></param>
	public void Send_PreHousedownload3(SendPreHouseDownloadVO vo) 
	{ 
		// "HouseDetails" tag; otherwise identical to Send_PreHousedownload.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/house/v1/order/build";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("houseId", vo.houseId);
		request.type = "HouseDetails";
		QCNetManager.instance.Add (request);
	}
	#region 小区未收录 户型图文件上传异常 重新上传	
	public void Send_ReUpload(SendReUploadVO vo) 
	{ 
		// GET on the check record for a house, by houseId.
		QCNetRequest request = new QCNetRequest ();
		request.api = "resource/house/v1/check/get";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("houseId", vo.houseId);
		QCNetManager.instance.Add (request);
	}
	#endregion
	#region 查询首次上传是否免费
	public void Send_IsFreeUpload() 
	{ 
		// GET with no parameters.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/house/v1/add/isfree/get";
		request.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add (request);
	}

	#region 更换绑定手机号
	public void Send_ChangeBindTel(FixBindMobileVO vo) 
	{ 
		// Sends the code for the new number together with oldVerificationCode in one request.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/mobile/change";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("verificationCode", vo.verificationCode);
		request.AddData ("areaCode", vo.areaCode);
		request.AddData ("mobile", vo.mobile);
		request.AddData ("oldVerificationCode", vo.oldVerificationCode);
		QCNetManager.instance.Add (request);
	}
	#endregion
	#region 修改登录密码
	public void Send_ChangeLoginPassword(SendChangePasswordVO vo)
	{
		// Posts the verification code with the new password; no confirmation field is sent.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/mobile/pwd/change";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("verificationCode", vo.verificationCode);
		request.AddData ("pwd", vo.pwd);
		QCNetManager.instance.Add (request);
	}
	#endregion

	/// <summary>
	/// 更换绑定邮箱
	/// </summary>
	/// <param name="email"></param>
	/// <param name="verificationCode"></param>
	public void Send_ChangeBindEmail(string email, string verificationCode) 
	{ 
		// Takes the new email and code as plain strings rather than a VO.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/email/change";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("email", email);
		request.AddData ("verificationCode", verificationCode);
		QCNetManager.instance.Add (request);
	}
	#endregion
	#region 修改昵称
	public void Send_ChangeNickname(string nickName)
	{
		QCNetRequest request = new QCNetRequest ();
		// Server-side nickname change; the cached user info is updated separately by
		// ChangeNickname.
		request.api = "user/info/v1/nickname/update";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("nickName", nickName);
		QCNetManager.instance.Add (request);
	}
	#endregion
	#region 查看我的账户
	public void Send_CheckMyAssets()
	{
		// Same request as Send_QueryAccount.
		QCNetRequest request = new QCNetRequest ();
		request.api = "asset/account/v1/balance/get";
		request.httpMethods = HTTPMethods.Get;
		QCNetManager.instance.Add (request);
	}
	#endregion



	//这是查获奇放方案的
	#region 查看收藏方案列表
	public void Get_HouseCollection(SendGetHouseCollectionVO vo)
	{
		// pageSize and pageNo are always sent, while the two filters are added only when set.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/user/v1/store/house/list";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("pageSize", vo.pageSize);
		// Zero means no filter. With areaPeriod 0 and roomNum 3, the request carries pageSize,
		// roomNum=3 and pageNo only.
		if (vo.areaPeriod!=0)
		{
			request.AddData ("areaPeriod", vo.areaPeriod);
		}
		if (vo.roomNum!=0)
		{
			request.AddData ("roomNum", vo.roomNum);
		}
		request.AddData ("pageNo", vo.pageNo);
		QCNetManager.instance.Add (request);
	}	
	/// <summary>
	/// 取消收桌老方案
    ///  type 1 取消 0 收藏
	/// </summary>
	/// <param name="houseId"></param>
	/// <param name="type"></param>
	public void Cancel_HouseCollection(string houseId,int type)
	{
		// type is passed through; the meaning of its values is given in the summary above.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/user/v1/store/house/update";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("houseId", houseId);
		request.AddData ("type", type);
		QCNetManager.instance.Add (request);
	}	
	#endregion
	/// <summary>
	/// 设置我的家
	/// </summary>
	/// <param name="homeHouseId"></param>
	public void Setting_MyHome(string homeHouseId)
	{
		// Server-side counterpart of ChangeMyHome. It does not touch the cached user info.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/user/v1/home/update";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("homeHouseId", homeHouseId);
		QCNetManager.instance.Add (request);
	}


	#region 退出登录
	public void LogOut()
	{
		// Only queues the server logout. The stored authorization code and the NIM session are
		// left as they are; ResetAuthCode and WYIM_LoginOut handle those separately.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/logout/v1/user/out";
		request.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add (request);
	}
	#endregion
	/// <summary>
	/// 账单列表
	/// </summary>
	/// <param name="vo"></param>
	public void GetBillList(SendGetBillListVO vo) 
	{ 
		// Paged bill list, with pageSize and pageNo passed through.
		QCNetRequest request = new QCNetRequest ();
		request.api = "asset/account/v1/balance/bill/list";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("pageSize", vo.pageSize);
		request.AddData ("pageNo", vo.pageNo);
		QCNetManager.instance.Add (request);
	}

	#region 4d消息
	/// <summary>
	/// 保存4D消息
	/// </summary>
	/// <param name="vo"></param>
	public void  Add4DMessage(SendSave4DMessageVO vo)
	{
		// All seven fields are posted as given. extendData is not serialized here.
		QCNetRequest request = new QCNetRequest();
		request.api = "resource/user/v1/share/data/add";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("homeHouseId",vo.homeHouseId);
		request.AddData ("coverUrl",vo.coverUrl);
		request.AddData ("type",vo.type);
		request.AddData ("title",vo.title);
		request.AddData ("extendData",vo.extendData);
		request.AddData ("roomType",vo.roomType);
		request.AddData ("status",vo.status);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 消息分享功能使用
	/// </summary>
	/// <param name="vo"></param>
	public void ShareMessageSend(Send4DMessageVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		request.api = "resource/shareRecord/v1/msg/add";
		request.httpMethods = HTTPMethods.Post;
		// Converts each receiver into a User1 built from its app id, receiver id and chat content.
		// receiverList must be non-null; an empty list produces an empty JSON array.
		List<User1> rl = new List<User1>();
		for (int i = 0; i < vo.receiverList.Count; i++)
		{
			rl.Add(new User1(vo.receiverList[i].receiverAppId, vo.receiverList[i].receiverId, vo.receiverList[i].chatContent));
		}
		// receiverList is sent as a LitJson string, not as a list.
		request.AddData ("receiverList", JsonMapper.ToJson(rl));
		List<string> ha = new List<string>();

		// Both optional lists feed the same ha list. If only houseShareList is present, its ids
		// are sent and the tag is "QC4D". If fourDCollectionData is present too, its
		// shareRecordIds are appended, houseShareList is added again and the tag becomes
		// "4DMessage". For example, ids a and b plus one record c serialize to ["a","b","c"].
		if (vo.houseShareList != null)
		{
			for (int i = 0; i < vo.houseShareList.Count; i++)
			{
				ha.Add(vo.houseShareList[i].id);
			}
			request.AddData ("houseShareList", JsonMapper.ToJson(ha));
			request.type = "QC4D";
		}
		if (vo.fourDCollectionData != null)
		{
			for (int i = 0; i < vo.fourDCollectionData.Count; i++)
			{
				ha.Add(vo.fourDCollectionData[i].shareRecordId);
			}
			request.AddData ("houseShareList", JsonMapper.ToJson(ha));
			request.type = "4DMessage";
		}
		// 0 is treated as unset and replaced by 2. The change is written into the caller's vo, not
		// just the request.
		if (vo.type==0)
		{
			vo.type=2;
		}
		request.AddData ("type",vo.type);
		// The "title" key is added only for a non-empty title.
		if (!string.IsNullOrEmpty(vo.title))
		{
			request.AddData ("title",vo.title);
		}else
		{
			request.AddData (string.Empty, vo.title);
		}
		// periodDays is always sent, even when zero.
		request.AddData ("periodDays",vo.periodDays);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 消息分享使用
	/// </summary>
	/// <param name="vo"></param>
	public void ShareDemoMessage(SendShareVO vo)
	{
		QCNetRequest request = new QCNetRequest();
		request.api = "resource/shareRecord/v1/msg/add";
		request.type = "ShareDemo";
		request.httpMethods = HTTPMethods.Post;
		request.type = "Share";
		// Reads receiverList[0] before anything is queued, so an empty receiver list throws here
		// and no request is sent.
		DebugConsole.Log(vo.receiverList[0].chatContent);
		// Unlike ShareMessageSend, both lists are serialized exactly as the VO holds them, with no
		// conversion to User1 or to id strings.
		request.AddData ("receiverList",JsonMapper.ToJson(vo.receiverList));
		request.AddData ("houseShareList",JsonMapper.ToJson(vo.houseShareList));
		request.AddData ("type",vo.type);
		request.AddData ("title",vo.title);
		request.AddData ("periodDays",vo.periodDays);
		QCNetManager.instance .Add (request);
	}
	/// <summary>
	/// 获取4d消息详情
	/// </summary>
	/// <param name="shareRecordId"></param>
	public void Get4DMessageDetails(string shareRecordId)
	{
		// Uses the store path with parameter name shareRecordId, whereas GET_4DMESSAGEDETAILS
		// posts "id" to a shareRecord path.
		QCNetRequest request = new QCNetRequest ();
		request.api = "build/store/v1/store/getById";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("shareRecordId", shareRecordId);
		QCNetManager.instance.Add (request);
	}

	#endregion

	#region 分享套数
	/// <summary>
	/// 分享的主视图
	/// </summary>
	/// <param name="orderId"></param>
	public void HouseDownload_info_main(string orderId ) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// The six HouseDownload methods send the same orderId GET to
		// build/house/v1/housefile/download. They differ only in the type tag: "info_main",
		// "info_Fourd", "housedetails", "HouseDownloadPop", "myplan" or "pay".
		request.type = "info_main";
		request.api = "build/house/v1/housefile/download";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", orderId);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 4D导览图分享
	/// </summary>
	/// <param name="orderId"></param>
	public void HouseDownload_info_Fourd(string orderId ) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "info_Fourd" tag; otherwise identical to HouseDownload_info_main.
		request.type = "info_Fourd";
		request.api = "build/house/v1/housefile/download";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", orderId);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 楼盘详情全景分享
	/// </summary>
	/// <param name="orderId"></param>
	public void HouseDownload1(string orderId ) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "housedetails" tag; otherwise identical to HouseDownload_info_main.
		request.type = "housedetails";
		request.api = "build/house/v1/housefile/download";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", orderId);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 获取下载套数
	/// </summary>
	/// <param name="orderId"></param>
	public void HouseDownloadPop(string orderId ) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "HouseDownloadPop" tag; otherwise identical to HouseDownload_info_main.
		request.type = "HouseDownloadPop";
		request.api = "build/house/v1/housefile/download";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", orderId);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 设置我的家
	/// </summary>
	/// <param name="orderId"></param>
	public void HouseDownload_myplan(string orderId ) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "myplan" tag; otherwise identical to HouseDownload_info_main.
		request.type = "myplan";
		request.api = "build/house/v1/housefile/download";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", orderId);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 支付界面下载
	/// </summary>
	/// <param name="orderId"></param>
	public void HouseDownload_pay(string orderId ) 
	{ 
		QCNetRequest request = new QCNetRequest ();
		// "pay" tag; otherwise identical to HouseDownload_info_main.
		request.type = "pay";
		request.api = "build/house/v1/housefile/download";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("orderId", orderId);
		QCNetManager.instance.Add (request);
	}
	#endregion

	/// <summary>
	/// 获取收到消息的详情
	/// </summary>
	/// <param name="shareRecordId"></param>
	public void  GET_4DMESSAGEDETAILS(string shareRecordId)
	{
		// Posted, not fetched with GET, and the record id travels under the name "id".
		QCNetRequest request = new QCNetRequest();
		request.api = "build/shareRecord/v1/msg/getById";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("id", shareRecordId);
		QCNetManager.instance.Add (request);
	}
	/// <summary>
	/// 获取4d方案详情
	/// </summary>
	/// <param name="id"></param>
	public void GET_QC4DDETAILS(string id)
	{
		// Also a POST with "id". The path is the share data one, not the share record one used
		// just above.
		QCNetRequest request = new QCNetRequest();
		request.api = "resource/user/v1/share/data/get";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("id", id);
		QCNetManager.instance.Add (request);
	}
	#region 更换头像
	public void ChangeAvatar(string avatar)
	{
		// Server-side avatar change; ChangeAvatarUrl updates the cached copy separately.
		QCNetRequest request = new QCNetRequest ();
		request.api = "user/info/v1/avatar/update";
		request.httpMethods = HTTPMethods.Post;
		request.AddData ("avatar", avatar);
		QCNetManager.instance.Add (request);
	}
	#endregion

	#region 初始化上传参数信息
	/// <summary>
	/// 获取上传参数必要信息
	/// </summary>
	/// <param name="homeHouseId"></param>
	public void HouseGet(string homeHouseId) 
	{ 
		// GET by homeHouseId for the data needed before an upload.
		QCNetRequest request = new QCNetRequest ();
		request.api = "resource/house/v1/user/home/get";
		request.httpMethods = HTTPMethods.Get;
		request.AddData ("homeHouseId", homeHouseId);
		QCNetManager.instance.Add (request);
	}
	#endregion
	///<summary>
	/// 消息数保存类
	/// </summary>
	public void SetUnreadCountDic(string key,int value)
	{
		// Inserts or overwrites. Calling with ("a", 2) and then ("a", 5) leaves one entry for "a"
		// with value 5.
		if (_unreadCountDic.ContainsKey(key))
		{
			_unreadCountDic[key]=value;
		}else
		{
			_unreadCountDic.Add(key,value);
		}
	}
	public Dictionary<string,int> GetUnreadCountDic
	{
		get{
			// Returns the live dictionary, so changes made by a caller are visible here.
			return _unreadCountDic;
		}
	}
	public void UnreadCountDicClear()
	{
		// Removes every count; later SetUnreadCountDic calls start from an empty map.
		_unreadCountDic.Clear();
	}

	#region 网易IM登陆

	/// <summary>
	/// Plain storage. Each WYIM_OnSend method reads buddyUserId from it and throws
	/// NullReferenceException if it is still null.
	/// </summary>
	public QiFriend WYIM_Need_FriendData
	{
		get
		{
			return _friendData;
		}
		set
		{
			this._friendData = value;
		}
	}
	public ChatImageData WYIM_ImageData{
		get{
			return _nimImageData;
		}
		set{
			_nimImageData=value;
		}
	}
	public NIM.NIMMessageType NimMessageType
	{
		get{
			return _nimMessageType;
		}
		set{
			_nimMessageType=value;
		}
	}
	/// <summary>
	/// 网易IM登陆接口
	/// </summary>
	/// <param name="appKey"></param>
	/// <param name="action"></param>
	public void Send_WYIMLogin(string appKey, ClientAPI.LoginResultDelegate action)
	{
		// userId and imToken come from getalluserinfoVO, so that object must already be filled in;
		// otherwise the call throws before reaching the SDK. The login result is delivered to
		// action.
		ClientAPI.Login(appKey, this.getalluserinfoVO.userId, this.getalluserinfoVO.imToken, action);
	}
	/// <summary>
	/// 网易IM结束登陆
	/// </summary>
	/// <param name="action"></param>
	public void WYIM_LoginOut(ClientAPI.LogoutResultDelegate action)
	{
		// Logs out using the SDK's change-account logout type, and the result goes to action.
		ClientAPI.Logout(NIM.NIMLogoutType.kNIMLogoutChangeAccout,action);
	}

	/// <summary>
	/// 网易IM发文本消息接口
	/// </summary>
	/// <param name="message">Message.</param>
	public void WYIM_OnSendTextMessage(string message)
	{
		// Peer-to-peer text message with a millisecond timestamp and a fresh GUID as the client
		// message id. Roaming, offline saving and server history are all switched on, and no send
		// callback is passed.
		NIM.TalkAPI.SendMessage(new NIMTextMessage(){
			ReceiverID = this.WYIM_Need_FriendData.buddyUserId ,
			SessionType = NIMSessionType.kNIMSessionTypeP2P,
			TimeStamp = UnityUtilTools.GetNowMilliseconds(),
			ClientMsgID = System.Guid.NewGuid().ToString(),
			TextContent = message,
			Roaming = true,
			SavedOffline = true,
			ServerSaveHistory = true,
		}, null);
	}
	/// <summary>
	/// 网易IM发照片消息
	/// </summary>
	/// <param name="imgData">发送的图片参数.</param>
	public void WYIM_OnSendImageMessage(ChatImageData imgData)
	{
		// Message fields are set the same way as for text messages, with the image's local path
		// attached.
		NIMImageMessage message = new NIMImageMessage();
		message.ReceiverID = this.WYIM_Need_FriendData.buddyUserId;
		message.SessionType = NIMSessionType.kNIMSessionTypeP2P;
		message.TimeStamp = UnityUtilTools.GetNowMilliseconds();
		message.ClientMsgID = System.Guid.NewGuid().ToString();
		message.LocalFilePath = imgData.imgPath;

		NIM.NIMImageAttachment att = new NIM.NIMImageAttachment();
		// The attachment's MD5 is computed from the local image file.
		att.MD5 = UnityUtilTools.MD5File(imgData.imgPath);
		att.RemoteUrl = string.Empty;
		// The display name reuses the message timestamp, so a timestamp of 123456 gives
		// "img_123456".
		att.DisplayName = string.Format("img_{0}", message.TimeStamp);
		att.Width = imgData.imgWidth;
		att.Height = imgData.imgHeight;

		message.ImageAttachment = att;

		NIM.TalkAPI.SendMessage(message, null);
	}
	/// <summary>
	/// 网易IM发录音消息
	/// </summary>
	/// <param name="audioData"></param>
	public void WYIM_OnSendAudioMessage(ChatAudioData audioData)
	{
		NIMAudioMessage message = new NIMAudioMessage();
		message.ReceiverID = this.WYIM_Need_FriendData.buddyUserId;
		message.SessionType = NIMSessionType.kNIMSessionTypeP2P;
		message.TimeStamp = UnityUtilTools.GetNowMilliseconds();
		message.ClientMsgID = System.Guid.NewGuid().ToString();
		message.LocalFilePath = audioData.audioPath;

		NIM.NIMAudioAttachment att = new NIM.NIMAudioAttachment();
		att.MD5 = UnityUtilTools.MD5File(audioData.audioPath);
		att.RemoteUrl = string.Empty;
		// The display name uses a second clock read rather than message.TimeStamp, so the two can
		// differ slightly; for example, a timestamp of 123456 may pair with "audio_123458".
		att.DisplayName = string.Format("{0}_{1}", "audio",UnityUtilTools.GetNowMilliseconds());
		// The extension is fixed to "aac" whatever the file at audioPath contains.
		att.FileExtension = "aac";
		att.Duration = audioData.duration;

		message.AudioAttachment = att;

		NIM.TalkAPI.SendMessage(message, null);
	}
	/// <summary>
	/// 网易IM拉取聊天记录接口
	/// </summary>
	/// <param name="msglog"></param>
	/// <param name="action"></param>
	public void WYIM_OnQueryMsglog(SendQueryMsglogVO msglog, QueryMsglogResultDelegate action)
	{
		// Queries only the local message log, passing account, session type, limit and anchor time
		// tag straight from msglog. Results go to action.
		MessagelogAPI.QueryMsglogLocally(msglog.accountId ,msglog.sType, msglog.limit, msglog.msgAnchorTimetag, action);
	}
	/// <summary>
	/// 网易IM清空未读消息数
	/// </summary>
	/// <param name="sessionId"></param>
	/// <param name="sessionType"></param>
	/// <param name="action"></param>
	public void WYIM_OnUnreadCountZero(string sessionId, NIMSessionType sessionType, SessionChangeHandler action)
	{
		// The SDK call takes the session type before the session id, the reverse of this method's
		// own parameter order.
		NIM.Session.SessionAPI.SetUnreadCountZero(sessionType, sessionId, action);
	}
	#endregion

	/// <summary>
	/// 统计小区户型图数量
	/// </summary>
	/// <param name="cityCode"></param>
	public void SendGetHouseTypeAllCountByCityCode(string cityCode)
	{
		QCNetRequest request = new QCNetRequest();
		request.api = "";
		request.httpMethods = HTTPMethods.Post;
		QCNetManager.instance.Add(request);
	}

	public static AppProxy instance
	{
		get
		{
			// The facade lookup is repeated on each read until it yields an AppProxy. The as cast
			// gives null if the proxy registered under NAME is of another type.
			if (_instance == null)
			{
				_instance = QCFacade.Instance().RetrieveProxy(NAME) as AppProxy;
			}
			return _instance;
		}
	}
}
