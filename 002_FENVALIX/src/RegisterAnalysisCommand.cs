/*
 * Binds path-like request names to the Analysis command types that handle them. The names are
 * grouped by service prefixes such as user, asset, build, resource and message. Each
 * Facade.RegisterCommand call tells PureMVC to create the named command and run its Execute
 * whenever a notification with exactly that name is sent. StartUpCommand runs this once as a
 * sub-command, after RegisterCommand and before ModelPrepCommand and RunCommand, so every binding
 * exists before the startup flow begins. The class keeps no state of its own; its only effect is
 * on the facade's shared command map.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// A SimpleCommand, so the facade builds a new instance for each notification it handles and calls
/// Execute once on it, and nothing is carried between calls. To add a handler, add one more
/// RegisterCommand line in Execute. Use a name not already bound there, because the names are keys
/// in a single map shared by the whole facade, and a repeated key changes what an existing
/// notification runs.
/// </summary>
public class RegisterAnalysisCommand:SimpleCommand
{
    /// <summary>
    /// Parameterless and only forwarding to the base constructor. PureMVC creates commands from
    /// their type through reflection, so a constructor that takes arguments would make that
    /// creation fail.
    /// </summary>
    public RegisterAnalysisCommand()
        : base()
    {
    }

    /// <summary>
    /// Ignores its notification and only fills the command map, in source order. Two names are
    /// bound twice. user/register/v1/mobile/code/get goes first to AnalysisGet_telcodeCommand and
    /// later to AnalysisOldtelcodeCommand. asset/account/v1/balance/get goes first to
    /// AnalysisQueryaccountCommand and later to AnalysisCheckmyassetsCommand. PureMVC's controller
    /// keeps one command type per name, so the later call replaces the earlier type, and
    /// AnalysisOldtelcodeCommand and AnalysisCheckmyassetsCommand are what run for those
    /// notifications. Moving or deleting either pair of lines changes which command handles them.
    /// </summary>
    public override void Execute(INotification notification)
    {

        //获取授权码
        Facade.RegisterCommand("user/auth/v1/code/get", typeof(AnalysisGetAuthorizationCommand));
        //检查授权码
        Facade.RegisterCommand("user/check/v1/code/check", typeof(AnalysisCheck_AuthorizationCommand));
        //登入
        Facade.RegisterCommand("user/login/v1/account/pwd/login", typeof(AnalysisLoginCommand));
        //找回登陆密码手机号
        Facade.RegisterCommand("user/login/v1/mobile/pwd/found", typeof(AnalysisGet_telfindloginpasswordCommand));
        #region 登陆mediator

        //注册:手机注册-获取验证码
        Facade.RegisterCommand("user/register/v1/mobile/code/get", typeof(AnalysisGet_telcodeCommand));
        //注册:手机注册
        Facade.RegisterCommand("user/register/v1/mobile/register", typeof(AnalysisGet_telregistCommand));
        //注册：邮箱注册
        Facade.RegisterCommand("user/register/v1/email/register", typeof(AnalysisGet_emailregistCommand));
        //注册：邮箱注册-发送验证码
        Facade.RegisterCommand("user/register/v1/email/code/get", typeof(AnalysisGet_emailcodeCommand));
        //邮箱验证码登录
        Facade.RegisterCommand("user/login/v1/email/code/login", typeof(AnalysisEmail_verificationcodeloginCommand));
        //手机验证码登录
        Facade.RegisterCommand("user/login/v1/mobile/code/login", typeof(AnalysisTel_verificationcodeloginCommand));
        //找回登陆密码邮箱
        Facade.RegisterCommand("user/login/v1/email/pwd/found", typeof(AnalysisGet_emailfindloginpasswordCommand));

        //支付手机号：- 获取验证码
        Facade.RegisterCommand("asset/account/v1/pwd/reset/msg/send", typeof(AnalysisPayphoneverificationcodeCommand));

        //支付手机号：- 找回密码，完成设置
        Facade.RegisterCommand("asset/account/v1/pwd/reset", typeof(AnalysisChangepaypasswordCommand));

        //支付手机号：- 设置支付密码
        Facade.RegisterCommand("asset/account/v1/pwd/set", typeof(AnalysisPaysetpasswordCommand));
        //注册-用户：- 绑定手机号
        Facade.RegisterCommand("user/info/v1/mobile/bind", typeof(AnalysisBindtelCommand));

        #endregion 登陆mediator

        //全量数据
        //QInfo-获取全部好友
        Facade.RegisterCommand("user/buddy/v1/list", typeof(AnalysisQiFriendsCommand));

        //新朋友邀请列表
        Facade.RegisterCommand("user/buddy/v1/invite/list", typeof(AnalysisAddNewFriendCommand));

        //QInfo-搜索好友
        Facade.RegisterCommand("user/buddy/v1/user/list", typeof(AnalysisSearchFriendCommand));

        //通讯录-上传
        Facade.RegisterCommand("user/buddy/v1/address/book/upload", typeof(AnalysisAddressBookFriendCommand));

        //QInfo-获取好友信息

        Facade.RegisterCommand("user/buddy/v1/info/get", typeof(AnalysisGetQiFriendCommand));

        //QInfo-处理好友申请/编辑好友信息
        Facade.RegisterCommand("user/buddy/v1/info/update", typeof(AnalysisQFriendSetCommand));

        //QInfo-删除好友
        Facade.RegisterCommand("user/buddy/v1/info/del", typeof(AnalysisDeleteQFriendCommand));

        //支付账户 - 找回密码 发送验证码
        Facade.RegisterCommand("asset/account/v1/pwd/reset/email/send", typeof(AnalysisPayemailverificationcodeCommand));

        //提交预支付订单
        Facade.RegisterCommand("asset/exchange/v1/order/generate", typeof(AnalysisPrepaymentCommand));

        //预支付订单
        Facade.RegisterCommand("build/user/v1/order/pay/pre/info/get", typeof(AnalysisOrderidCommand));

        //确认支付
        Facade.RegisterCommand("asset/exchange/v1/order/pay", typeof(AnalysisPayokCommand));

        //标准充值
        Facade.RegisterCommand("asset/recharge/v1/app/pay", typeof(AnalysisRechargeCommand));
        //查询资产
        Facade.RegisterCommand("asset/account/v1/balance/get", typeof(AnalysisQueryaccountCommand));

        //金额模板
        Facade.RegisterCommand("asset/account/v1/recharge/template/list", typeof(AnalysisMoneymodelCommand));

        //扫描二维码
        Facade.RegisterCommand("user/buddy/v1/qrbuddy/invite", typeof(AnalysisQrcodeaddfriendCommand));
        //扫描二维码后添加好友结果
        Facade.RegisterCommand("user/buddy/v1/buddy/invite", typeof(AnalysisQrcoderesultaddfreindCommand));

        //三方登陆
        Facade.RegisterCommand("user/register/v1/third/register", typeof(AnalysisThirdLoginCommand));

        //注册-用户：- 用户详情
        Facade.RegisterCommand("build/user/v1/info/get", typeof(AnalysisGetalluserinfoCommand));
        //注册-用户：- 绑定邮箱
        Facade.RegisterCommand("user/info/v1/email/bind", typeof(AnalysisBindemailCommand));
        //注册-用户：- 修改昵称
        Facade.RegisterCommand("user/info/v1/nickname/update", typeof(AnalysisChangenicknameCommand));
        //账户中心：查询资产
        Facade.RegisterCommand("asset/account/v1/balance/get", typeof(AnalysisCheckmyassetsCommand));
        //修改手机号：- 获取原手机验证码
        Facade.RegisterCommand("user/info/v1/mobile/check", typeof(AnalysisOldmobilegetcodeCommand));


        //获取旧手机验证码，获取新手机验证码
        Facade.RegisterCommand("user/register/v1/mobile/code/get", typeof(AnalysisOldtelcodeCommand));
        //修改手机号
        Facade.RegisterCommand("user/info/v1/mobile/change", typeof(AnalysisChangebindtelCommand));
        //修改邮箱
        Facade.RegisterCommand("user/info/v1/email/change", typeof(AnalysisChangebindemailCommand));
        //用户-登陆密码更改
        Facade.RegisterCommand("user/info/v1/mobile/pwd/change", typeof(AnalysisChangeloginpasswordCommand));
        //我的房间：- 房屋收藏列表
        Facade.RegisterCommand("build/user/v1/store/house/list", typeof(AnalysisGethousecollectionlistCommand));

        //Build-设置我的房间
        Facade.RegisterCommand("build/user/v1/home/update", typeof(AnalysisSettingmyhomeCommand));

        //用户-登出
        Facade.RegisterCommand("user/logout/v1/user/out", typeof(AnalysisUserlogoutCommand));
        //Build-取消收藏房间
        Facade.RegisterCommand("build/user/v1/store/house/update", typeof(AnalysisCancelcollectionCommand));

        //账户中心：账单流水
        Facade.RegisterCommand("asset/account/v1/balance/bill/list", typeof(AnalysisGetbilllistCommand));

        //添加我的4D信息
        Facade.RegisterCommand("resource/user/v1/share/data/add", typeof(AnalysisAddmy4dmessageCommand));
        //获取我的计划
        Facade.RegisterCommand("build/user/v1/order/list", typeof(AnalysisMyPlanCommand));
        //获取QC4D信息
        Facade.RegisterCommand("resource/user/v1/share/data/list", typeof(AnalysisQFourDCommand));
        //删除QC4D信息
        Facade.RegisterCommand("resource/user/v1/share/data/remove", typeof(AnalysisDeleteQFourDCommand));
        //获取主页所有信息
        Facade.RegisterCommand("build/shareRecord/v1/msg/list", typeof(AnalysisMainMessageCommand));
        //收藏消息
        Facade.RegisterCommand("build/user/v1/store/msg/update", typeof(AnalysisCollectMessageCommand));
        //删除主页消息
        Facade.RegisterCommand("resource/shareRecord/v1/msg/remove", typeof(AnalysisDeleteMainMessageCommand));
        //家庭消息列表
        Facade.RegisterCommand("message/system/v1/sys/list", typeof(AnalysisFamilyMessageCommand));
        //分享消息发送
        Facade.RegisterCommand("resource/shareRecord/v1/msg/add", typeof(AnalysisSharemessagesendCommand));
        //我的4D信息详情
        Facade.RegisterCommand("build/store/v1/store/getById", typeof(AnalysisGet4dmessagedetailsCommand));

        //房屋文件下载
        Facade.RegisterCommand("build/house/v1/housefile/download", typeof(AnalysisHousedownloadCommand));
        //远程在线心跳链接
        Facade.RegisterCommand("message/living/v1/wait/get", typeof(AnalysisHeartbeatlinkCommand));

        //搜索小区
        Facade.RegisterCommand("resource/village/v1/search", typeof(AnalysisCommunityserachCommand));

        //搜索房屋
        Facade.RegisterCommand("resource/house/v1/list", typeof(AnalysisHouseserachCommand));
        //创建小区
        Facade.RegisterCommand("resource/village/v1/check/save", typeof(AnalysisCreatcommunityCommand));

        //上传房屋图片
        Facade.RegisterCommand("resource/house/v1/check/save", typeof(AnalysisUploadhousepicCommand));
        // Binds build/house/v1/add/isfree/get to AnalysisIsfreeuploadCommand. Like every line
        // here, it only records the type, and nothing runs until a notification with that exact,
        // case-sensitive string is sent. If the same string were registered again further down,
        // that later type would take its place, as happens with the two repeated names.
        Facade.RegisterCommand("build/house/v1/add/isfree/get", typeof(AnalysisIsfreeuploadCommand));

        //获取我的四维信息
        Facade.RegisterCommand("build/user/v1/store/msg/list", typeof(AnalysisGetmyfourdCommand));
        //获取我的四维信息详情
        Facade.RegisterCommand("build/shareRecord/v1/msg/getById", typeof(AnalysisGet_4dmessagedetailsCommand));
        //获取QC4D详情
        Facade.RegisterCommand("resource/user/v1/share/data/get", typeof(AnalysisGet_qc4ddetailsCommand));

        //修改头像
        Facade.RegisterCommand("user/info/v1/avatar/update", typeof(AnalysisChangeavatarCommand));

        //获取房间详情
        Facade.RegisterCommand("resource/house/v1/user/home/get", typeof(AnalysisHousegetCommand));
        //提交房间下单or 获取房间最新文件下载链接
        Facade.RegisterCommand("build/house/v1/order/build", typeof(AnalysisPrehousedownloadCommand));
        //获取单元详情
        Facade.RegisterCommand("build/house/v1/house/info", typeof(AnalysisGetunitdetailsCommand));
        //查询房屋是否需要重复打点
        Facade.RegisterCommand("resource/house/v1/check/get", typeof(AnalysisReuploadCommand));
    }
}
