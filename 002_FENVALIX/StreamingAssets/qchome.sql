-- qchome.sqlite is built from this file: sqlite3 qchome.sqlite < qchome.sql
-- Tables and columns are the ones the SqliteTable classes read (DataEntity.cs, TextData.cs,
-- House_Asset.cs, ResourceTable.cs), in the column order of their ReciveData.
CREATE TABLE TextData (id INTEGER PRIMARY KEY, zh TEXT, en TEXT);
CREATE TABLE Country (id INTEGER PRIMARY KEY, remarks TEXT, areCode INTEGER, phoneNumberLength INTEGER, textId INTEGER);
CREATE TABLE City (id INTEGER PRIMARY KEY, remarks TEXT, sort TEXT, districtCode INTEGER, cityCode INTEGER, textId INTEGER);
CREATE TABLE Error_Code (id INTEGER PRIMARY KEY, code INTEGER, remarks TEXT, textId INTEGER);
CREATE TABLE Help (id INTEGER PRIMARY KEY, questionTextId INTEGER, questionRemarks TEXT, answerTextId INTEGER, answerRemarks TEXT);
CREATE TABLE House_Asset (houseId TEXT, url TEXT, path TEXT);
CREATE TABLE ResourceTable (houseId TEXT, url TEXT, path TEXT);

-- Validation and prompt texts, by the ids the code asks for.
INSERT INTO TextData VALUES
 (3, '请输入密码', 'Please enter the password'),
 (8, '邮箱格式不正确', 'The e-mail address is not valid'),
 (9, '手机号格式不正确', 'The phone number is not valid'),
 (10, '验证码格式不正确', 'The verification code is not valid'),
 (13, '请输入6位以上的密码', 'Please enter a password of at least 6 characters'),
 (14, '两次输入的密码不一致', 'The two passwords do not match'),
 (16, '请先同意用户协议', 'Please accept the user agreement first'),
 (17, '请输入账号', 'Please enter your account'),
 (50, '你当前所选择的国家为:{0} {1}', 'Country chosen: {0} {1}'),
 (106, '获取验证码', 'Get code'),
 (107, '请输入验证码', 'Please enter the verification code'),
 (1500, '未知位置', 'Unknown location'),
 (1501, '共{0}个户型', '{0} house types'),
 (30004, '琦友', 'QiFriend'),
 (30005, '琦商', 'QiShop'),
 (30006, '琦房', 'QiHouse'),
 (30035, '琦友', 'QiFriend'),
 (30036, '琦商', 'QiShop'),
 (30037, '琦房', 'QiHouse'),
 (30039, '接受', 'Accept'),
 (30040, '已添加', 'Added'),
 (30042, '近三天', 'Last three days'),
 (30043, '三天前', 'Earlier'),
 (30053, '添加', 'Add'),
 (70024, '请先绑定手机号', 'Please bind a phone number first'),
 (80000, '如何注册账号?', 'How do I register?'),
 (80001, '忘记密码怎么办?', 'What if I forget my password?'),
 (80002, '如何添加琦友?', 'How do I add a friend?'),
 (80003, '如何查看4D户型?', 'How do I view a 4D house?'),
 (80004, '如何充值?', 'How do I recharge?'),
 (85000, '在登录页点击注册,用手机号或邮箱获取验证码后设置密码即可。', 'Tap Register on the login page, get a code by phone or e-mail, then set a password.'),
 (85001, '在登录页点击忘记密码,通过手机号或邮箱验证后重设密码。', 'Tap Forgot password on the login page and reset it after a phone or e-mail check.'),
 (85002, '在琦友页点击添加,可搜索账号、扫描二维码或从通讯录添加。', 'On the Friends tab tap Add: search an account, scan a QR code or pick from the address book.'),
 (85003, '在我的家或发现页选择户型,即可进入4D视图。', 'Choose a house type under My home or Find to open the 4D view.'),
 (85004, '在我的页打开资产,点击充值,选择金额和支付方式即可。', 'Open Assets on the My tab, tap Recharge, then choose an amount and a way to pay.'),
 -- country names
 (1001, '中国大陆', 'Mainland China'),
 (1002, '中国香港', 'Hong Kong, China'),
 (1003, '中国澳门', 'Macau, China'),
 -- city names
 (2001, '北京', 'Beijing'),
 (2002, '上海', 'Shanghai'),
 (2003, '广州', 'Guangzhou'),
 (2004, '深圳', 'Shenzhen'),
 (2005, '杭州', 'Hangzhou'),
 (2006, '成都', 'Chengdu'),
 -- error texts
 (5001, '操作失败', 'The operation failed'),
 (5002, '接口名为空', 'The API name is empty'),
 (5003, '数据解析失败', 'The reply could not be read'),
 (5004, '版本过低,请更新', 'This version is too old, please update'),
 (5005, '缺少用户id', 'Not logged in'),
 (5006, '用户不存在', 'Unknown user'),
 (5007, '手机号格式错误', 'The phone number is not valid'),
 (5008, '邮箱格式错误', 'The e-mail address is not valid'),
 (5009, '验证码错误或已过期', 'The code is wrong or has expired'),
 (5010, '账号已存在', 'The account already exists'),
 (5011, '账号不存在', 'The account does not exist'),
 (5012, '密码错误', 'Wrong password'),
 (5013, '密码格式不正确', 'The password is not valid'),
 (5014, '请先绑定手机号', 'Please bind a phone number first'),
 (5015, '未绑定邮箱', 'No e-mail address is bound'),
 (5016, '请先设置支付密码', 'Please set a payment password first'),
 (5017, '支付密码错误', 'Wrong payment password'),
 (5018, '余额不足', 'Insufficient balance'),
 (5019, '订单状态不允许此操作', 'The order does not allow this'),
 (5020, '内容不存在', 'Not found'),
 (5021, '无权操作', 'Not allowed'),
 (5022, '服务器错误', 'Server error'),
 (5023, '第三方登录不可用', 'Third-party sign-in is not available');

-- The login dropdown offers exactly three countries (QCLoginPage.SetCurrentCountryData).
INSERT INTO Country VALUES
 (1, 'China', 86, 11, 1001),
 (2, 'Hong Kong', 852, 8, 1002),
 (3, 'Macau', 853, 8, 1003);

INSERT INTO City VALUES
 (1, 'Beijing', 'B', 110100, 110100, 2001),
 (2, 'Shanghai', 'S', 310100, 310100, 2002),
 (3, 'Guangzhou', 'G', 440100, 440100, 2003),
 (4, 'Shenzhen', 'S', 440300, 440300, 2004),
 (5, 'Hangzhou', 'H', 330100, 330100, 2005),
 (6, 'Chengdu', 'C', 510100, 510100, 2006);

INSERT INTO Error_Code VALUES
 (1, 1, 'generic failure', 5001),
 (2, -1, 'api name empty', 5002),
 (3, -3, 'protocol parse error', 5003),
 (4, -7, 'protocol version too low', 5004),
 (5, 101, 'missing user id', 5005),
 (6, 102, 'invalid user id', 5006),
 (7, 103, 'bad mobile format', 5007),
 (8, 105, 'bad email format', 5008),
 (9, 3001, 'wrong or expired code', 5009),
 (10, 3002, 'account exists', 5010),
 (11, 3003, 'account not found', 5011),
 (12, 3004, 'wrong password', 5012),
 (13, 3005, 'password format', 5013),
 (14, 3010, 'no mobile bound', 5014),
 (15, 3014, 'no email bound', 5015),
 (16, 4100, 'no pay password', 5016),
 (17, 4101, 'wrong pay password', 5017),
 (18, 4102, 'insufficient balance', 5018),
 (19, 4104, 'order state', 5019),
 (20, 5000, 'not found', 5020),
 (21, 5001, 'not owner', 5021),
 (22, 5999, 'server error', 5022),
 (23, 8000, 'third-party login unavailable', 5023);

INSERT INTO Help VALUES
 (1, 80000, 'register', 85000, 'register'),
 (2, 80001, 'forgot password', 85001, 'forgot password'),
 (3, 80002, 'add friend', 85002, 'add friend'),
 (4, 80003, '4D view', 85003, '4D view');
