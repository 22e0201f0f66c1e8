/* QuameLor structure: install/index.aspx runs each block between these comment lines as one batch */
/* ======== SystemInfo ======== */
/* mx_websetting: columns from admin/systeminfo/site_setting.aspx.cs, admin/templates/template.aspx.cs */
CREATE TABLE [mx_websetting] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WebSiteName] nvarchar(100) NOT NULL DEFAULT '',
	[WebSiteTitle] nvarchar(200) NOT NULL DEFAULT '',
	[Tel] varchar(50) NOT NULL DEFAULT '',
	[ShopTel] varchar(50) NOT NULL DEFAULT '',
	[ServiceTel] varchar(50) NOT NULL DEFAULT '',
	[WebRecord] nvarchar(100) NOT NULL DEFAULT '',
	[Fax] varchar(50) NOT NULL DEFAULT '',
	[Email] varchar(100) NOT NULL DEFAULT '',
	[WebSiteDomain] varchar(200) NOT NULL DEFAULT '',
	[WebSitePath] varchar(200) NOT NULL DEFAULT '/',
	[TmplatePath] varchar(200) NOT NULL DEFAULT 'templates/default',
	[LogoPath] varchar(200) NOT NULL DEFAULT '',
	[BannerPath] varchar(200) NOT NULL DEFAULT '',
	[MeteKey] nvarchar(500) NOT NULL DEFAULT '',
	[MeteInfo] nvarchar(1000) NOT NULL DEFAULT '',
	[CloseWebSite] int NOT NULL DEFAULT 0,
	[CloseWebSiteInfo] nvarchar(500) NOT NULL DEFAULT '',
	[BbsPath] varchar(200) NOT NULL DEFAULT '',
	[CloseBBS] int NOT NULL DEFAULT 0,
	[CloseBBSInfo] nvarchar(500) NOT NULL DEFAULT '',
	[PublicMethod] int NOT NULL DEFAULT 0,
	[UsersAgreement] ntext NOT NULL DEFAULT ''
)
/* mx_ShopSetting: columns from QuameLor.SQLServerDAL/SystemInfo/ShopSetting.cs */
CREATE TABLE [mx_ShopSetting] (
	[ShopId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AllowVisitorBuy] tinyint NOT NULL DEFAULT 1,
	[Coupon] tinyint NOT NULL DEFAULT 0,
	[Thumbnails] tinyint NOT NULL DEFAULT 1,
	[WaterMark] tinyint NOT NULL DEFAULT 0,
	[NumberLimit] int NOT NULL DEFAULT 0,
	[OrdersReceive] int NOT NULL DEFAULT 0,
	[OrdersText] varchar(50) NOT NULL DEFAULT '',
	[Tel] varchar(50) NOT NULL DEFAULT '',
	[Adress] varchar(500) NOT NULL DEFAULT '',
	[Zip] varchar(50) NOT NULL DEFAULT '',
	[AllowGroupbuyDeposit] tinyint NOT NULL DEFAULT 0,
	[AllowAuctionDeposit] tinyint NOT NULL DEFAULT 0,
	[ListPicPath] varchar(200) NOT NULL DEFAULT '',
	[MidPicPath] varchar(200) NOT NULL DEFAULT '',
	[ColorPicPath] varchar(200) NOT NULL DEFAULT '',
	[OriPicPath] varchar(200) NOT NULL DEFAULT ''
)
/* mx_thumbnailssetting: columns from admin/systeminfo/thumbnails_setting.aspx.cs, admin/product/product_edit.aspx.cs */
CREATE TABLE [mx_thumbnailssetting] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Type] varchar(50) NOT NULL DEFAULT '0',
	[ImageWidth] varchar(50) NOT NULL DEFAULT '',
	[ImageHeight] varchar(50) NOT NULL DEFAULT '',
	[ThumbnailsWidth] varchar(50) NOT NULL DEFAULT '',
	[ThumbnailsHeight] varchar(50) NOT NULL DEFAULT '',
	[Characters] nvarchar(200) NOT NULL DEFAULT '',
	[CharTransparent] int NOT NULL DEFAULT 0,
	[ImgTransparent] varchar(50) NOT NULL DEFAULT '',
	[WatermarkPicturePath] varchar(200) NOT NULL DEFAULT '',
	[WatermarkPosition] varchar(50) NOT NULL DEFAULT ''
)
/* mx_thumbnaillistsetting: columns from QuameLor.SQLServerDAL/SystemInfo/ThumbnailListSetting.cs */
CREATE TABLE [mx_thumbnaillistsetting] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[imgheight] varchar(50) NOT NULL DEFAULT '',
	[imgwidth] varchar(50) NOT NULL DEFAULT ''
)
/* mx_mailsetting: columns from admin/order/order_bank_pay.aspx.cs */
CREATE TABLE [mx_mailsetting] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SmtpServerIP] varchar(100) NOT NULL DEFAULT '',
	[MailId] varchar(100) NOT NULL DEFAULT '',
	[MailPassword] varchar(100) NOT NULL DEFAULT ''
)
/* mx_shopstyle: columns from QuameLor.SQLServerDAL/SystemInfo/ShopStyle.cs */
CREATE TABLE [mx_shopstyle] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(100) NOT NULL DEFAULT '',
	[SampleMapPath] varchar(200) NOT NULL DEFAULT '',
	[IsDefault] int NOT NULL DEFAULT 0,
	[Version] varchar(50) NOT NULL DEFAULT '',
	[CrateTime] datetime NOT NULL DEFAULT getdate(),
	[TemplatePath] varchar(200) NOT NULL DEFAULT ''
)
/* mx_mouldtype: columns from admin/systeminfo/mouldtype_edit.aspx.cs, mouldinfo_edit.aspx.cs */
CREATE TABLE [mx_mouldtype] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL DEFAULT '',
	[Description] nvarchar(500) NOT NULL DEFAULT '',
	[AddTime] datetime NOT NULL DEFAULT getdate()
)
/* mx_mouldinfo: model name -> template file (MouldInfo.GetModelName(name).WebPagePath) */
CREATE TABLE [mx_mouldinfo] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] varchar(50) NOT NULL DEFAULT '',
	[MouldType] int NOT NULL DEFAULT 0,
	[WebPagePath] varchar(200) NOT NULL DEFAULT '',
	[Description] nvarchar(500) NOT NULL DEFAULT '',
	[Stat] int NOT NULL DEFAULT 1
)
/* mx_emailtemplate: columns from QuameLor.SQLServerDAL/SystemInfo/EmailTemplate.cs */
CREATE TABLE [mx_emailtemplate] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] varchar(50) NOT NULL DEFAULT '',
	[path] varchar(200) NOT NULL DEFAULT '',
	[remark] varchar(200) NOT NULL DEFAULT '',
	[state] int NOT NULL DEFAULT 1,
	[emailcontent] text NOT NULL DEFAULT ''
)
/* mx_bankinfo: columns from QuameLor.SQLServerDAL/SystemInfo/BankInfo.cs */
CREATE TABLE [mx_bankinfo] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[bankname] varchar(50) NOT NULL DEFAULT '',
	[banklogo] varchar(500) NOT NULL DEFAULT '',
	[adddate] datetime NOT NULL DEFAULT getdate(),
	[adminid] varchar(50) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_bankaccount: columns from QuameLor.SQLServerDAL/SystemInfo/BankAccount.cs (strict (int)/(string) reads) */
CREATE TABLE [mx_bankaccount] (
	[bank_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[bank_name] varchar(100) NOT NULL DEFAULT '',
	[bank_bankac] varchar(100) NOT NULL DEFAULT '',
	[bank_account] nvarchar(50) NOT NULL DEFAULT '',
	[bank_number] varchar(50) NOT NULL DEFAULT '',
	[bank_diagram] varchar(100) NOT NULL DEFAULT '',
	[bank_icon] varchar(100) NOT NULL DEFAULT '',
	[bank_putout] int NOT NULL DEFAULT 0,
	[bank_putoutID] int NOT NULL DEFAULT 0,
	[bank_putouttypeid] int NOT NULL DEFAULT 0,
	[bank_ordernum] int NOT NULL DEFAULT 0,
	[bank_putoutname] varchar(50) NOT NULL DEFAULT ''
)
/* mx_terracemanage: payment methods; columns from order/OrderPayment.aspx.cs, OrderComplete.aspx.cs, Default.aspx.cs (Alipay) */
CREATE TABLE [mx_terracemanage] (
	[Tmid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tmname] nvarchar(100) NOT NULL DEFAULT '',
	[Tmgarden] varchar(10) NOT NULL DEFAULT '1',
	[Tmaccount] nvarchar(100) NOT NULL DEFAULT '',
	[Tmkey] nvarchar(100) NOT NULL DEFAULT '',
	[Tmseller] nvarchar(100) NOT NULL DEFAULT '',
	[Tmexpenses] nvarchar(500) NOT NULL DEFAULT '',
	[Tmputoutid] int NOT NULL DEFAULT 0,
	[Tmputouttypeid] int NOT NULL DEFAULT 0,
	[Tmsetup] int NOT NULL DEFAULT 1,
	[Tmtaxis] int NOT NULL DEFAULT 0
)
/* mx_provinces: areas tree; columns from admin/plugin/getcity.aspx.cs, admin/systeminfo/area_setting.aspx.cs, QuameLor.TemplateAction/Data/ShoppingCart.cs */
CREATE TABLE [mx_provinces] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CityName] nvarchar(50) NOT NULL DEFAULT '',
	[parentid] int NOT NULL DEFAULT 0,
	[isuse] int NOT NULL DEFAULT 1,
	[sort] int NOT NULL DEFAULT 0
)
/* mx_articlechannel: Id is a code of 3 characters per level; columns as LINQ yxs_articlechannel, QuameLor.TemplateAction/Data/Article.cs, filehandle/active_option.ashx.cs */
CREATE TABLE [mx_articlechannel] (
	[Id] varchar(500) NOT NULL PRIMARY KEY,
	[Name] varchar(500) NOT NULL DEFAULT '',
	[Class_Depth] int NOT NULL DEFAULT 1,
	[Shop] varchar(50) NOT NULL DEFAULT '',
	[Users] varchar(50) NOT NULL DEFAULT '',
	[Description] varchar(5000) NOT NULL DEFAULT '',
	[Type] varchar(500) NOT NULL DEFAULT '',
	[ProjectName] varchar(50) NOT NULL DEFAULT '',
	[ProjectUtil] varchar(50) NOT NULL DEFAULT '',
	[Target] varchar(50) NOT NULL DEFAULT '',
	[Template] varchar(500) NOT NULL DEFAULT '',
	[MeteKey] varchar(500) NOT NULL DEFAULT '',
	[MeteDescription] varchar(5000) NOT NULL DEFAULT '',
	[Power] varchar(50) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_article: columns from QuameLor.TemplateAction/Data/Article.cs, Data/Product.cs (IsTop etc. compared with 'True') */
CREATE TABLE [mx_article] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Channel] varchar(500) NOT NULL DEFAULT '',
	[Title] nvarchar(200) NOT NULL DEFAULT '',
	[SubTitle] nvarchar(200) NOT NULL DEFAULT '',
	[KeyWord] nvarchar(200) NOT NULL DEFAULT '',
	[CopyFrom] nvarchar(100) NOT NULL DEFAULT '',
	[LinkUrl] varchar(200) NOT NULL DEFAULT '',
	[Author] nvarchar(50) NOT NULL DEFAULT '',
	[Users] nvarchar(50) NOT NULL DEFAULT '',
	[Editor] nvarchar(50) NOT NULL DEFAULT '',
	[Hits] int NOT NULL DEFAULT 0,
	[Introduction] ntext NOT NULL DEFAULT '',
	[CreateTime] datetime NOT NULL DEFAULT getdate(),
	[UpdateTime] datetime NOT NULL DEFAULT getdate(),
	[IsTop] bit NOT NULL DEFAULT 0,
	[IsElite] bit NOT NULL DEFAULT 0,
	[IsPic] bit NOT NULL DEFAULT 0,
	[IsPageType] bit NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 1,
	[Area] nvarchar(50) NOT NULL DEFAULT ''
)
/* ======== Admin ======== */
/* mx_administrators: columns from install/index.aspx.cs, admin/index.cs (model AdminId = id, PassWord = password) */
CREATE TABLE [mx_administrators] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] varchar(50) NOT NULL DEFAULT '',
	[password] varchar(100) NOT NULL DEFAULT '',
	[state] int NOT NULL DEFAULT 1,
	[managebegintime] datetime NOT NULL DEFAULT getdate(),
	[manageendtime] datetime NOT NULL DEFAULT getdate(),
	[power] int NOT NULL DEFAULT 0,
	[allowmodifypassword] int NOT NULL DEFAULT 1,
	[role] varchar(50) NOT NULL DEFAULT ''
)
/* mx_adminloginlog: columns from admin/index.cs */
CREATE TABLE [mx_adminloginlog] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AdminName] varchar(50) NOT NULL DEFAULT '',
	[PassWord] varchar(100) NOT NULL DEFAULT '',
	[LoginIp] varchar(50) NOT NULL DEFAULT '',
	[HostComputerName] varchar(100) NOT NULL DEFAULT '',
	[LoginInTime] datetime NOT NULL DEFAULT getdate(),
	[LoginOutTime] datetime NOT NULL DEFAULT getdate(),
	[OperateNote] nvarchar(200) NOT NULL DEFAULT ''
)
/* ======== Member ======== */
/* mx_memberrank: columns from QuameLor.TemplateAction/Common.cs, order/OrderShip.aspx.cs, membercenter/ordserquery.aspx.cs, admin/product/product_batch_edite.aspx.cs */
CREATE TABLE [mx_memberrank] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL DEFAULT '',
	[Discount] decimal(18,2) NOT NULL DEFAULT 100,
	[Priority] int NOT NULL DEFAULT 0,
	[UpgradeMoney] decimal(18,2) NULL,
	[FastToBe] decimal(18,2) NULL
)
/* mx_memberaccount: UserId is the login name; columns from filehandle/userregform.ashx.cs, Global.asax.cs, admin/welcome.aspx.cs, member_bank_remit.aspx.cs */
CREATE TABLE [mx_memberaccount] (
	[UID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserId] nvarchar(50) NOT NULL DEFAULT '',
	[PassWord] varchar(100) NOT NULL DEFAULT '',
	[Email] varchar(100) NOT NULL DEFAULT '',
	[UserGroup] int NOT NULL DEFAULT 1,
	[UserType] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 1,
	[Points] int NOT NULL DEFAULT 0,
	[Capital] decimal(18,2) NOT NULL DEFAULT 0,
	[Coupons] decimal(18,2) NOT NULL DEFAULT 0,
	[Signed] varchar(100) NOT NULL DEFAULT '',
	[Question] nvarchar(200) NOT NULL DEFAULT '',
	[Answer] nvarchar(200) NOT NULL DEFAULT '',
	[RegisterDate] datetime NOT NULL DEFAULT getdate(),
	[RegisterIP] varchar(50) NOT NULL DEFAULT '',
	[LastLoginDate] datetime NOT NULL DEFAULT getdate(),
	[LastLoginIP] varchar(50) NOT NULL DEFAULT '',
	[LoginTimes] int NOT NULL DEFAULT 0,
	[FromWhere] varchar(50) NOT NULL DEFAULT '0',
	[PeriodOfValidity] datetime NOT NULL DEFAULT getdate()
)
/* mx_memberinfo: one row per member, UID = mx_memberaccount.UID; columns from filehandle/userregform.ashx.cs, Edit_Info.ashx.cs */
CREATE TABLE [mx_memberinfo] (
	[UID] int NOT NULL PRIMARY KEY,
	[PrivacySettings] int NOT NULL DEFAULT 1,
	[TrueName] nvarchar(50) NOT NULL DEFAULT '',
	[Title] nvarchar(50) NOT NULL DEFAULT '',
	[Photo] varchar(200) NOT NULL DEFAULT '',
	[Birthday] datetime NOT NULL DEFAULT getdate(),
	[PapersType] nvarchar(50) NOT NULL DEFAULT '',
	[PapersNumber] varchar(50) NOT NULL DEFAULT '',
	[Origin] nvarchar(50) NOT NULL DEFAULT '',
	[Nation] nvarchar(50) NOT NULL DEFAULT '',
	[Sex] int NOT NULL DEFAULT 1,
	[Marriage] nvarchar(50) NOT NULL DEFAULT '',
	[Education] nvarchar(50) NOT NULL DEFAULT '',
	[GraduateSchool] nvarchar(100) NOT NULL DEFAULT '',
	[Province] nvarchar(50) NOT NULL DEFAULT '',
	[City] nvarchar(50) NOT NULL DEFAULT '',
	[Borough] nvarchar(50) NOT NULL DEFAULT '',
	[Address] nvarchar(200) NOT NULL DEFAULT '',
	[Zip] varchar(20) NOT NULL DEFAULT '',
	[OfficePhone] varchar(50) NOT NULL DEFAULT '',
	[HomePhone] varchar(50) NOT NULL DEFAULT '',
	[MobilePhone] varchar(50) NOT NULL DEFAULT '',
	[HandPhone] varchar(50) NOT NULL DEFAULT '',
	[Fax] varchar(50) NOT NULL DEFAULT '',
	[PersonWebSite] varchar(200) NOT NULL DEFAULT '',
	[QQ] varchar(50) NOT NULL DEFAULT '',
	[MSN] varchar(100) NOT NULL DEFAULT '',
	[ICQ] varchar(50) NOT NULL DEFAULT '',
	[UC] varchar(50) NOT NULL DEFAULT '',
	[LifeHobbies] nvarchar(200) NOT NULL DEFAULT '',
	[CultureHobbies] nvarchar(200) NOT NULL DEFAULT '',
	[Entertainment] nvarchar(200) NOT NULL DEFAULT '',
	[SportsHobbies] nvarchar(200) NOT NULL DEFAULT '',
	[OtherHobbies] nvarchar(200) NOT NULL DEFAULT '',
	[IncName] nvarchar(100) NOT NULL DEFAULT '',
	[Department] nvarchar(100) NOT NULL DEFAULT '',
	[Positions] nvarchar(100) NOT NULL DEFAULT '',
	[WorkRange] nvarchar(100) NOT NULL DEFAULT '',
	[IncAddress] nvarchar(200) NOT NULL DEFAULT '',
	[MonthlyInCome] nvarchar(50) NOT NULL DEFAULT '',
	[AddressType] nvarchar(50) NOT NULL DEFAULT '',
	[Height] nvarchar(50) NOT NULL DEFAULT '',
	[Weight] nvarchar(50) NOT NULL DEFAULT '',
	[Carer] nvarchar(50) NOT NULL DEFAULT '',
	[Industry] nvarchar(50) NOT NULL DEFAULT '',
	[InCome] nvarchar(50) NOT NULL DEFAULT '',
	[ShoesSize] nvarchar(50) NOT NULL DEFAULT '',
	[ColorList] varchar(500) NOT NULL DEFAULT '',
	[StyleList] varchar(500) NOT NULL DEFAULT '',
	[FaverBrand] nvarchar(200) NOT NULL DEFAULT '',
	[IntroducSelf] nvarchar(1000) NOT NULL DEFAULT ''
)
/* mx_membercolor: columns from QuameLor.SQLServerDAL/Member/MemberColor.cs */
CREATE TABLE [mx_membercolor] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] varchar(20) NOT NULL DEFAULT '',
	[color] varchar(50) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_memberstyle: columns from QuameLor.SQLServerDAL/Member/MemberStyle.cs */
CREATE TABLE [mx_memberstyle] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] varchar(50) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_receaddress: delivery addresses; columns from order/OrderAddress.aspx.cs, membercenter/memberDeliveryInfo.aspx.cs, admin/accessories/ReciveAddress.aspx.cs */
CREATE TABLE [mx_receaddress] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UID] int NOT NULL DEFAULT 0,
	[UserId] nvarchar(50) NOT NULL DEFAULT '',
	[UserName] nvarchar(50) NOT NULL DEFAULT '',
	[Province] varchar(20) NOT NULL DEFAULT '',
	[City] varchar(20) NOT NULL DEFAULT '',
	[Borough] varchar(20) NOT NULL DEFAULT '',
	[Address] nvarchar(200) NOT NULL DEFAULT '',
	[Zip] varchar(20) NOT NULL DEFAULT '',
	[Phone] varchar(50) NOT NULL DEFAULT '',
	[Mobile] varchar(50) NOT NULL DEFAULT '',
	[Email] varchar(100) NOT NULL DEFAULT '',
	[Fax] varchar(50) NOT NULL DEFAULT '',
	[Stat] int NOT NULL DEFAULT 0
)
/* mx_integral: points ledger; list reads userId/integral/gainDate (pro_points_list.aspx.cs), the model writes IntegralNum -> integral, NoteDate -> gainDate (order_order_info.aspx.cs) */
CREATE TABLE [mx_integral] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[userId] int NOT NULL DEFAULT 0,
	[orderid] varchar(50) NOT NULL DEFAULT '',
	[integral] decimal(18,2) NOT NULL DEFAULT 0,
	[integralStatus] int NOT NULL DEFAULT 0,
	[IntegralClass] int NOT NULL DEFAULT 0,
	[origin] nvarchar(200) NOT NULL DEFAULT '',
	[NoteName] nvarchar(50) NOT NULL DEFAULT '',
	[Remark] nvarchar(200) NOT NULL DEFAULT '',
	[gainDate] datetime NOT NULL DEFAULT getdate()
)
/* mx_magazine: columns from QuameLor.SQLServerDAL/Member/Magazine.cs */
CREATE TABLE [mx_magazine] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[recivename] varchar(20) NOT NULL DEFAULT '',
	[province] varchar(20) NOT NULL DEFAULT '',
	[city] varchar(20) NOT NULL DEFAULT '',
	[borough] varchar(20) NOT NULL DEFAULT '',
	[address] varchar(200) NOT NULL DEFAULT '',
	[zip] varchar(50) NOT NULL DEFAULT '',
	[phone] varchar(50) NOT NULL DEFAULT '',
	[mobile] varchar(50) NOT NULL DEFAULT '',
	[createdate] datetime NOT NULL DEFAULT getdate(),
	[state] int NOT NULL DEFAULT 0,
	[replace1] varchar(200) NOT NULL DEFAULT '',
	[replace2] varchar(200) NOT NULL DEFAULT ''
)
/* mx_message: member complaints; columns from membercenter/MemberComplaint.aspx.cs */
CREATE TABLE [mx_message] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UID] int NOT NULL DEFAULT 0,
	[UserId] nvarchar(50) NOT NULL DEFAULT '',
	[AdminId] varchar(50) NOT NULL DEFAULT '',
	[Title] nvarchar(200) NOT NULL DEFAULT '',
	[Content] nvarchar(2000) NOT NULL DEFAULT '',
	[SendTime] datetime NOT NULL DEFAULT getdate(),
	[IsRead] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 1
)
/* mx_mailreceiver: site mail to members; columns from admin/order/order_bank_pay.aspx.cs */
CREATE TABLE [mx_mailreceiver] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ReceiverId] int NOT NULL DEFAULT 0,
	[Receiver] nvarchar(50) NOT NULL DEFAULT '',
	[Sender] nvarchar(50) NOT NULL DEFAULT '',
	[Title] nvarchar(200) NOT NULL DEFAULT '',
	[Body] nvarchar(2000) NOT NULL DEFAULT '',
	[ReceiveTime] datetime NOT NULL DEFAULT getdate(),
	[IsRead] int NOT NULL DEFAULT 0,
	[Stat] int NOT NULL DEFAULT 0
)
/* mx_userinfonote: coupon notes; columns from admin/member/member_bank_remit.aspx.cs, order_bank_pay.aspx.cs, filehandle/onlinesignup_form.ashx.cs */
CREATE TABLE [mx_userinfonote] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NOT NULL DEFAULT 0,
	[Username] nvarchar(50) NOT NULL DEFAULT '',
	[NoteType] int NOT NULL DEFAULT 0,
	[BuckleOrAdd] int NOT NULL DEFAULT 0,
	[TicketCount] decimal(18,2) NOT NULL DEFAULT 0,
	[Causation] nvarchar(200) NOT NULL DEFAULT '',
	[BosomNote] nvarchar(200) NOT NULL DEFAULT '',
	[NoteName] nvarchar(50) NOT NULL DEFAULT '',
	[NoteDate] datetime NOT NULL DEFAULT getdate()
)
/* mx_userinandexp: account income/expense; columns from admin/member/member_bank_remit.aspx.cs, order_bank_pay.aspx.cs */
CREATE TABLE [mx_userinandexp] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UID] int NOT NULL DEFAULT 0,
	[UserId] nvarchar(50) NOT NULL DEFAULT '',
	[AdsumMoney] decimal(18,2) NOT NULL DEFAULT 0,
	[AdsumMoneyDate] datetime NOT NULL DEFAULT getdate(),
	[PresentCoupons] decimal(18,2) NOT NULL DEFAULT 0,
	[RemitBank] nvarchar(100) NOT NULL DEFAULT '',
	[RemitMode] int NOT NULL DEFAULT 0,
	[FormMode] nvarchar(100) NOT NULL DEFAULT '',
	[InComeandExpState] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 0,
	[BosomNote] nvarchar(200) NOT NULL DEFAULT '',
	[Remark] nvarchar(200) NOT NULL DEFAULT '',
	[NoteName] nvarchar(50) NOT NULL DEFAULT '',
	[NoteDate] datetime NOT NULL DEFAULT getdate()
)
/* ======== Product ======== */
/* mx_productclass: class tree (cid, fatherid, parentpath "1,5,23"); columns from QuameLor.TemplateAction/Data/Product.cs, QuameLor.SQLServerDAL/Product/ProductInfo.cs, product/shoppingcart.aspx.cs */
CREATE TABLE [mx_productclass] (
	[cid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[fatherid] int NOT NULL DEFAULT 0,
	[name] nvarchar(100) NOT NULL DEFAULT '',
	[parentpath] varchar(200) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[isImplement] int NOT NULL DEFAULT 1,
	[isrecommend] int NOT NULL DEFAULT 0,
	[nowPrice] decimal(18,2) NOT NULL DEFAULT 0,
	[orPrice] decimal(18,2) NOT NULL DEFAULT 0,
	[points] decimal(18,2) NOT NULL DEFAULT 0
)
/* mx_productbrand: model ID = bid, Images = image; columns from admin/product/productbrand_list.aspx.cs, productbrand_edit.aspx.cs, QuameLor.TemplateAction/Data/Product.cs */
CREATE TABLE [mx_productbrand] (
	[bid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[cid] varchar(100) NOT NULL DEFAULT '0',
	[name] nvarchar(100) NOT NULL DEFAULT '',
	[description] nvarchar(2000) NOT NULL DEFAULT '',
	[attirbute] varchar(100) NOT NULL DEFAULT '',
	[image] varchar(200) NOT NULL DEFAULT '',
	[isrecommend] int NOT NULL DEFAULT 0,
	[sort] int NOT NULL DEFAULT 0
)
/* mx_product: as the LINQ entity App_DataAccess/mx_product.cs and QuameLor.SQLServerDAL/Product/ProductInfo.cs; pro_State and pro_Designation are lists of 0/1 flags each ended by '|' (admin/product), pro_Area an area id */
CREATE TABLE [mx_product] (
	[pro_ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[pro_Property] varchar(2000) NOT NULL DEFAULT '',
	[cid] varchar(100) NOT NULL DEFAULT '0',
	[pro_BrandID] int NOT NULL DEFAULT 0,
	[pro_Name] varchar(200) NOT NULL DEFAULT '',
	[pro_Model] varchar(100) NOT NULL DEFAULT '',
	[pro_NO] varchar(100) NOT NULL DEFAULT '',
	[pro_KeyWord] varchar(200) NOT NULL DEFAULT '',
	[pro_ShopPrice] float NOT NULL DEFAULT 0,
	[pro_MarketPrice] float NOT NULL DEFAULT 0,
	[pro_RatingDiscount] varchar(500) NOT NULL DEFAULT '',
	[pro_EPoints] float NOT NULL DEFAULT 0,
	[pro_DonateIntegral] float NOT NULL DEFAULT 0,
	[pro_Images] varchar(200) NOT NULL DEFAULT '',
	[pro_Thumbnail] varchar(200) NOT NULL DEFAULT '',
	[pro_Original] varchar(200) NOT NULL DEFAULT '',
	[pro_Synopsis] varchar(3000) NOT NULL DEFAULT '',
	[pro_Content] text NOT NULL DEFAULT '',
	[pro_MetaKeywords] varchar(200) NOT NULL DEFAULT '',
	[pro_MetaDescription] varchar(500) NOT NULL DEFAULT '',
	[pro_MetaTitle] varchar(500) NOT NULL DEFAULT '',
	[pro_Weight] float NOT NULL DEFAULT 0,
	[pro_WeightUnit] int NOT NULL DEFAULT 0,
	[pro_Stock] int NOT NULL DEFAULT 0,
	[pro_Unit] varchar(50) NOT NULL DEFAULT '',
	[pro_Alarm] int NOT NULL DEFAULT 0,
	[pro_AuditCount] int NOT NULL DEFAULT 0,
	[pro_Audit] int NOT NULL DEFAULT 1,
	[pro_State] varchar(200) NOT NULL DEFAULT '0|0|0|0|0|0|',
	[pro_Designation] varchar(100) NOT NULL DEFAULT '1|0|0|0|0|',
	[pro_RelatingproID] varchar(1000) NOT NULL DEFAULT '',
	[pro_RelatingArtID] varchar(1000) NOT NULL DEFAULT '',
	[pro_CreateTime] datetime NOT NULL DEFAULT getdate(),
	[pro_UpdateTime] datetime NOT NULL DEFAULT getdate(),
	[pro_OnClicks] int NOT NULL DEFAULT 0,
	[pro_IsAllowComment] int NOT NULL DEFAULT 1,
	[pro_SaleNum] int NOT NULL DEFAULT 0,
	[pro_CostPrice] float NOT NULL DEFAULT 0,
	[pro_AutoUp] datetime NOT NULL DEFAULT getdate(),
	[pro_AutoDown] datetime NOT NULL DEFAULT getdate(),
	[pro_IsAuto] int NOT NULL DEFAULT 0,
	[pro_SaleType] int NOT NULL DEFAULT 0,
	[pro_IntegralPrice] float NOT NULL DEFAULT 0,
	[pro_Area] varchar(50) NOT NULL DEFAULT '0',
	[pro_PutoutID] int NOT NULL DEFAULT 0,
	[pro_PutoutType] int NOT NULL DEFAULT 0,
	[pro_Templates] nvarchar(50) NOT NULL DEFAULT '',
	[pro_ContentTemplate] nvarchar(50) NOT NULL DEFAULT '',
	[pro_color] varchar(50) NOT NULL DEFAULT '',
	[pro_colorimg] varchar(200) NOT NULL DEFAULT '',
	[pro_washtype] varchar(200) NOT NULL DEFAULT '',
	[pro_size] varchar(200) NOT NULL DEFAULT '',
	[pro_isgift] int NOT NULL DEFAULT 0,
	[pro_sizeproperty] varchar(1000) NOT NULL DEFAULT '',
	[pro_GiftPrice] decimal(18,2) NOT NULL DEFAULT 0,
	[pro_isLack] int NOT NULL DEFAULT 0,
	[pro_isInvocation] int NOT NULL DEFAULT 0,
	[pro_isFlush] int NOT NULL DEFAULT 0,
	[cid_other] varchar(100) NOT NULL DEFAULT ''
)
/* mx_productalbum: columns from QuameLor.TemplateAction/Data/Product.cs, admin/product/product_edit.aspx.cs (descriptoin sic) */
CREATE TABLE [mx_productalbum] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[productid] int NOT NULL DEFAULT 0,
	[descriptoin] nvarchar(200) NOT NULL DEFAULT '',
	[originaladdress] varchar(200) NOT NULL DEFAULT '',
	[thumbnailaddress] varchar(200) NOT NULL DEFAULT ''
)
/* mx_productproperty: columns from QuameLor.SQLServerDAL/Product/ProductProperty.cs */
CREATE TABLE [mx_productproperty] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[cid] varchar(100) NOT NULL DEFAULT '',
	[filed] varchar(2000) NOT NULL DEFAULT '',
	[datavalue] varchar(2000) NOT NULL DEFAULT '',
	[type] int NOT NULL DEFAULT 0,
	[isrequire] int NOT NULL DEFAULT 0,
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_productclassnav: columns from QuameLor.SQLServerDAL/Product/ProductClassNav.cs */
CREATE TABLE [mx_productclassnav] (
	[nid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[cid] varchar(100) NOT NULL DEFAULT '',
	[name] varchar(100) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0
)
/* mx_productunit: columns from admin/product/productunit_list.aspx.cs, product_import.aspx.cs */
CREATE TABLE [mx_productunit] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] nvarchar(50) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0
)
/* mx_prosize: columns from QuameLor.SQLServerDAL/Product/ProSize.cs */
CREATE TABLE [mx_prosize] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[cid] int NOT NULL DEFAULT 0,
	[name] nvarchar(50) NOT NULL DEFAULT '',
	[state] int NOT NULL DEFAULT 1,
	[sort] int NOT NULL DEFAULT 0
)
/* P_v_mx_prosize: QuameLor.SQLServerDAL/Product/ProSize.cs */
CREATE VIEW [P_v_mx_prosize] AS
SELECT [id], [cid], [name], [state], [sort] FROM [mx_prosize]
/* mx_prosizeproperty: columns from QuameLor.SQLServerDAL/Product/ProSizeProperty.cs */
CREATE TABLE [mx_prosizeproperty] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[cid] int NOT NULL DEFAULT 0,
	[name] nvarchar(50) NOT NULL DEFAULT '',
	[state] int NOT NULL DEFAULT 1,
	[sort] int NOT NULL DEFAULT 0
)
/* P_v_prosizeproperty: QuameLor.SQLServerDAL/Product/ProSizeProperty.cs */
CREATE VIEW [P_v_prosizeproperty] AS
SELECT [id], [cid], [name], [state], [sort] FROM [mx_prosizeproperty]
/* mx_washtype: columns from QuameLor.SQLServerDAL/Product/WashType.cs */
CREATE TABLE [mx_washtype] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] varchar(50) NOT NULL DEFAULT '',
	[iconpath] varchar(200) NOT NULL DEFAULT '',
	[remark] varchar(200) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] nchar(10) NOT NULL DEFAULT '1'
)
/* mx_deliver: delivery methods; columns from order/OrderShip.aspx.cs, OrderPayment.aspx.cs, admin/product/deliver_list.aspx.cs */
CREATE TABLE [mx_deliver] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] nvarchar(100) NOT NULL DEFAULT '',
	[description] nvarchar(500) NOT NULL DEFAULT '',
	[inceptprice] decimal(18,2) NOT NULL DEFAULT 0,
	[sort] int NOT NULL DEFAULT 0,
	[isused] int NOT NULL DEFAULT 1
)
/* mx_giftgroup: columns from QuameLor.SQLServerDAL/Product/ProGiftGroup.cs */
CREATE TABLE [mx_giftgroup] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupName] nvarchar(50) NOT NULL DEFAULT '',
	[Groupcid] nvarchar(50) NOT NULL DEFAULT '',
	[State] int NOT NULL DEFAULT 1,
	[Sort] int NOT NULL DEFAULT 0
)
/* mx_giftpackage: columns from QuameLor.SQLServerDAL/Product/ProGiftPackage.cs, QuameLor.TemplateAction/Data/Product.cs (GetDecimal on GiftPrice, Price) */
CREATE TABLE [mx_giftpackage] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GiftName] nvarchar(50) NOT NULL DEFAULT '',
	[Groupid] nvarchar(50) NOT NULL DEFAULT '',
	[GiftPrice] decimal(18,2) NOT NULL DEFAULT 0,
	[Price] decimal(18,2) NOT NULL DEFAULT 0,
	[Type] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 1,
	[Sort] int NOT NULL DEFAULT 0,
	[Notes] nvarchar(500) NOT NULL DEFAULT ''
)
/* mx_progifts: columns from admin/product/product_giftpackage.aspx.cs, product/shoppingcart.aspx.cs */
CREATE TABLE [mx_progifts] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[cid] int NOT NULL DEFAULT 0,
	[name] nvarchar(100) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_productask: columns from QuameLor.SQLServerDAL/Product/ProductAsk.cs */
CREATE TABLE [mx_productask] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProId] int NOT NULL DEFAULT 0,
	[uId] int NOT NULL DEFAULT 0,
	[userId] varchar(50) NULL,
	[Title] varchar(100) NOT NULL DEFAULT '',
	[Body] varchar(500) NOT NULL DEFAULT '',
	[CreateDate] datetime NOT NULL DEFAULT getdate(),
	[replyCount] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 0
)
/* P_v_ask: mx_productask + askId (= id, QuameLor.TemplateAction/Data/Product.cs), proName, proThumbnail, UserEmail (admin/accessories/proask_list.aspx.cs, membercenter/MemberQuestion.aspx.cs) */
CREATE VIEW [P_v_ask] AS
SELECT a.[id], a.[id] AS [askId], a.[ProId], a.[uId], a.[userId], a.[Title], a.[Body], a.[CreateDate], a.[replyCount], a.[State],
	p.[pro_Name] AS proName, p.[pro_Thumbnail] AS proThumbnail, m.[Email] AS UserEmail
FROM [mx_productask] a
LEFT JOIN [mx_product] p ON p.[pro_ID] = a.[ProId]
LEFT JOIN [mx_memberaccount] m ON m.[UID] = a.[uId]
/* mx_proaskreply: columns from QuameLor.SQLServerDAL/Product/ProAskReply.cs */
CREATE TABLE [mx_proaskreply] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[askId] int NOT NULL DEFAULT 0,
	[uId] int NOT NULL DEFAULT 0,
	[userId] varchar(50) NULL,
	[Body] varchar(500) NOT NULL DEFAULT '',
	[CreateDate] datetime NOT NULL DEFAULT getdate(),
	[State] int NOT NULL DEFAULT 0
)
/* P_v_askreply: mx_proaskreply + ProId, Title, replyCount of its question (membercenter/MemberAnswer.aspx.cs, QuameLor.TemplateAction/Data/Product.cs) */
CREATE VIEW [P_v_askreply] AS
SELECT r.[id], r.[askId], r.[uId], r.[userId], r.[Body], r.[CreateDate], r.[State],
	a.[ProId], a.[Title], a.[replyCount]
FROM [mx_proaskreply] r
LEFT JOIN [mx_productask] a ON a.[id] = r.[askId]
/* mx_procomment: columns from QuameLor.SQLServerDAL/Product/ProComment.cs */
CREATE TABLE [mx_procomment] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[pid] int NOT NULL DEFAULT 0,
	[uid] int NOT NULL DEFAULT 0,
	[userid] varchar(50) NOT NULL DEFAULT '',
	[compex] int NOT NULL DEFAULT 0,
	[outward] int NOT NULL DEFAULT 0,
	[cosy] int NOT NULL DEFAULT 0,
	[aboutsize] int NOT NULL DEFAULT 0,
	[title] varchar(100) NOT NULL DEFAULT '',
	[body] varchar(1000) NOT NULL DEFAULT '',
	[createdate] datetime NOT NULL DEFAULT getdate(),
	[isindex] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 0
)
/* P_v_Comment: mx_procomment + proName (admin/accessories/proComment_list.aspx.cs) */
CREATE VIEW [P_v_Comment] AS
SELECT c.[id], c.[pid], c.[uid], c.[userid], c.[compex], c.[outward], c.[cosy], c.[aboutsize], c.[title], c.[body], c.[createdate], c.[isindex], c.[state],
	p.[pro_Name] AS proName
FROM [mx_procomment] c
LEFT JOIN [mx_product] p ON p.[pro_ID] = c.[pid]
/* mx_productauction: model ID = id; columns from admin/product/product_auction_list.aspx.cs, product_auction_edit.aspx.cs */
CREATE TABLE [mx_productauction] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[productid] int NOT NULL DEFAULT 0,
	[productName] nvarchar(200) NOT NULL DEFAULT '',
	[auctionname] nvarchar(200) NOT NULL DEFAULT '',
	[description] nvarchar(2000) NOT NULL DEFAULT '',
	[starttime] datetime NOT NULL DEFAULT getdate(),
	[endtime] datetime NOT NULL DEFAULT getdate(),
	[price] decimal(18,2) NOT NULL DEFAULT 0,
	[pricerange] decimal(18,2) NOT NULL DEFAULT 0,
	[deposit] decimal(18,2) NOT NULL DEFAULT 0,
	[PutoutID] int NOT NULL DEFAULT 0,
	[PutoutTypeID] int NOT NULL DEFAULT 0
)
/* mx_product_auction_bid: columns from admin/product/auction_bid_info.aspx.cs */
CREATE TABLE [mx_product_auction_bid] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[productid] int NOT NULL DEFAULT 0,
	[username] nvarchar(50) NOT NULL DEFAULT '',
	[orderno] varchar(50) NOT NULL DEFAULT '',
	[price] decimal(18,2) NOT NULL DEFAULT 0,
	[datetime] datetime NOT NULL DEFAULT getdate(),
	[state] int NOT NULL DEFAULT 0
)
/* mx_productintegratepurchase: columns from QuameLor.SQLServerDAL/Product/Product_IntegratePurchas.cs */
CREATE TABLE [mx_productintegratepurchase] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[productid] int NOT NULL DEFAULT 0,
	[productName] varchar(200) NOT NULL DEFAULT '',
	[startime] datetime NOT NULL DEFAULT getdate(),
	[endtime] datetime NOT NULL DEFAULT getdate(),
	[deposit] float NOT NULL DEFAULT 0,
	[count] int NOT NULL DEFAULT 0,
	[donateintegral] float NOT NULL DEFAULT 0,
	[laddercount] nvarchar(100) NOT NULL DEFAULT '',
	[ladderPrice] nvarchar(100) NOT NULL DEFAULT '',
	[description] nvarchar(2000) NOT NULL DEFAULT ''
)
/* mx_product_sendgroupbuyinfo: columns from QuameLor.SQLServerDAL/Product/Product_SendGroupBuyInfo.cs */
CREATE TABLE [mx_product_sendgroupbuyinfo] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[uid] int NOT NULL DEFAULT 0,
	[productid] int NOT NULL DEFAULT 0,
	[buycount] int NOT NULL DEFAULT 0,
	[deposit] float NOT NULL DEFAULT 0,
	[address] varchar(50) NOT NULL DEFAULT '',
	[title] varchar(100) NOT NULL DEFAULT '',
	[synopsis] varchar(500) NOT NULL DEFAULT '',
	[content] text NOT NULL DEFAULT '',
	[images] varchar(200) NOT NULL DEFAULT '',
	[state] tinyint NOT NULL DEFAULT 0,
	[createtime] datetime NOT NULL DEFAULT getdate(),
	[createip] varchar(50) NOT NULL DEFAULT '',
	[activitystarttime] datetime NOT NULL DEFAULT getdate(),
	[activityendtime] datetime NOT NULL DEFAULT getdate(),
	[activityqq] varchar(20) NOT NULL DEFAULT '',
	[signupnumber] int NOT NULL DEFAULT 0,
	[withsignupnumber] int NOT NULL DEFAULT 0,
	[tel] varchar(50) NOT NULL DEFAULT '',
	[idcard] varchar(50) NOT NULL DEFAULT '',
	[name] varchar(50) NOT NULL DEFAULT ''
)
/* mx_groupbuy_onlinesignupinfo: columns from QuameLor.SQLServerDAL/Product/GroupBuy_OnlineSignUpInfo.cs */
CREATE TABLE [mx_groupbuy_onlinesignupinfo] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[sid] int NOT NULL DEFAULT 0,
	[uid] int NOT NULL DEFAULT 0,
	[name] varchar(100) NOT NULL DEFAULT '',
	[qq] varchar(50) NOT NULL DEFAULT '',
	[deposit] float NOT NULL DEFAULT 0,
	[createtime] datetime NOT NULL DEFAULT getdate(),
	[count] varchar(100) NOT NULL DEFAULT '',
	[state] tinyint NOT NULL DEFAULT 0,
	[signupcount] int NOT NULL DEFAULT 0,
	[sex] tinyint NOT NULL DEFAULT 0,
	[tel] varchar(20) NOT NULL DEFAULT '',
	[address] varchar(500) NOT NULL DEFAULT '',
	[content] varchar(200) NOT NULL DEFAULT ''
)
/* mx_ordercardinfo: admin/include/selproductinfo.aspx.cs (OrderCardInfo.GetModelProductID) */
CREATE TABLE [mx_ordercardinfo] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[productid] int NOT NULL DEFAULT 0
)
/* ======== Accessories ======== */
/* mx_collection: favourites; the list also shows proName, proThumbnail, Price of mx_product (membercenter/Favourite.aspx.cs) */
CREATE TABLE [mx_collection] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CollectionId] int NOT NULL DEFAULT 0,
	[CollectionName] nvarchar(50) NOT NULL DEFAULT '',
	[CollectionUid] int NOT NULL DEFAULT 0,
	[CollectionType] int NOT NULL DEFAULT 1,
	[CollectionDate] datetime NOT NULL DEFAULT getdate()
)
/* mx_emailorder: columns from QuameLor.SQLServerDAL/Accessories/EmailOrder.cs */
CREATE TABLE [mx_emailorder] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[email] varchar(100) NOT NULL DEFAULT '',
	[state] int NOT NULL DEFAULT 1,
	[createdate] datetime NOT NULL DEFAULT getdate()
)
/* mx_indexAds: columns from QuameLor.SQLServerDAL/Accessories/IndexAds.cs */
CREATE TABLE [mx_indexAds] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] varchar(100) NOT NULL DEFAULT '',
	[picUrl] varchar(200) NOT NULL DEFAULT '',
	[linkUrl] varchar(200) NOT NULL DEFAULT '',
	[Sort] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 1
)
/* mx_proindexalbum: columns from QuameLor.SQLServerDAL/Accessories/ProIndexAlbum.cs */
CREATE TABLE [mx_proindexalbum] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[albumname] varchar(50) NOT NULL DEFAULT '',
	[firstpic] varchar(200) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_productindexphoto: columns from QuameLor.SQLServerDAL/Accessories/ProductIndexPhoto.cs */
CREATE TABLE [mx_productindexphoto] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[albumId] int NOT NULL DEFAULT 0,
	[picurl] varchar(200) NOT NULL DEFAULT '',
	[picurl2] varchar(200) NOT NULL DEFAULT '',
	[linkurl] varchar(200) NOT NULL DEFAULT '',
	[name] varchar(50) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[state] int NOT NULL DEFAULT 1
)
/* mx_question: columns from QuameLor.SQLServerDAL/Accessories/Question.cs (strict (int)/(string) reads) */
CREATE TABLE [mx_question] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[questionId] int NOT NULL DEFAULT 0,
	[questionContent] varchar(200) NOT NULL DEFAULT '',
	[questionType] int NOT NULL DEFAULT 0,
	[questionDiscription] varchar(2000) NOT NULL DEFAULT '',
	[necessarily] int NOT NULL DEFAULT 0,
	[result] varchar(50) NOT NULL DEFAULT '',
	[investigateStateDate] datetime NOT NULL DEFAULT getdate(),
	[investigateEndDate] datetime NOT NULL DEFAULT getdate(),
	[questionArea] varchar(50) NOT NULL DEFAULT ''
)
/* mx_questionnaire: columns from QuameLor.SQLServerDAL/Accessories/Questionnaire.cs (strict (int)/(string) reads) */
CREATE TABLE [mx_questionnaire] (
	[quest_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[quest_name] varchar(50) NOT NULL DEFAULT '',
	[quest_describe] varchar(1000) NOT NULL DEFAULT '',
	[quest_iphand] int NOT NULL DEFAULT 0,
	[quest_vote] int NOT NULL DEFAULT 0,
	[quest_pwd] varchar(50) NOT NULL DEFAULT '',
	[quest_way] int NOT NULL DEFAULT 0,
	[quest_endtime] datetime NOT NULL DEFAULT getdate(),
	[quest_rowform] varchar(2000) NOT NULL DEFAULT '',
	[quest_appearance] int NOT NULL DEFAULT 0
)
/* mx_questionnaireIp: columns from QuameLor.SQLServerDAL/Accessories/QuestionnaireIp.cs */
CREATE TABLE [mx_questionnaireIp] (
	[ip_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[quest_id] int NOT NULL DEFAULT 0,
	[ip_start] varchar(50) NOT NULL DEFAULT '',
	[ip_end] varchar(50) NOT NULL DEFAULT '',
	[ip_lx] varchar(50) NOT NULL DEFAULT ''
)
/* ======== Order ======== */
/* mx_cart: numbers are kept as text, as QuameLor.SQLServerDAL/Order/CardShopping.cs binds them (convert(int,quantity) in updates) */
CREATE TABLE [mx_cart] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[userid] nvarchar(500) NOT NULL DEFAULT '',
	[productid] nvarchar(500) NOT NULL DEFAULT '',
	[quantity] nvarchar(500) NOT NULL DEFAULT '1',
	[style] nvarchar(500) NOT NULL DEFAULT '',
	[yardage] nvarchar(500) NOT NULL DEFAULT '',
	[proname] nvarchar(500) NOT NULL DEFAULT '',
	[sumprice] nvarchar(500) NOT NULL DEFAULT '0',
	[proprice] nvarchar(500) NOT NULL DEFAULT '0',
	[datetime] nvarchar(500) NOT NULL DEFAULT '',
	[giftsid] nvarchar(500) NOT NULL DEFAULT '0',
	[ParvalueAndInte] nvarchar(500) NOT NULL DEFAULT '0',
	[proimageurl] nvarchar(1500) NOT NULL DEFAULT '',
	[type] nvarchar(500) NOT NULL DEFAULT '0'
)
/* P_v_cart: mx_cart + ShoppingDate (admin/order/order_shop_list.aspx.cs) */
CREATE VIEW [P_v_cart] AS
SELECT [id], [userid], [productid], [quantity], [style], [yardage], [proname], [sumprice], [proprice], [datetime], [giftsid], [ParvalueAndInte], [proimageurl], [type],
	CONVERT(datetime, [datetime]) AS ShoppingDate
FROM [mx_cart]
/* mx_ShoppingCard: columns from QuameLor.SQLServerDAL/Order/ShoppingCard.cs */
CREATE TABLE [mx_ShoppingCard] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ProId] int NOT NULL DEFAULT 0,
	[UserId] varchar(50) NOT NULL DEFAULT '',
	[Quantity] varchar(50) NOT NULL DEFAULT '1',
	[Payment] varchar(50) NOT NULL DEFAULT '',
	[PaymentZip] varchar(50) NOT NULL DEFAULT '',
	[Remark] varchar(5000) NOT NULL DEFAULT '',
	[OtherParas] varchar(5000) NOT NULL DEFAULT '',
	[ShoppingDate] datetime NOT NULL DEFAULT getdate()
)
/* mx_code_order_step: columns from QuameLor.SQLServerDAL/Order/CodeOrderStep.cs */
CREATE TABLE [mx_code_order_step] (
	[code] varchar(50) NOT NULL PRIMARY KEY,
	[content] nvarchar(500) NOT NULL DEFAULT ''
)
/* mx_orders: UserId is the login name; columns from order/OrderComplete.aspx.cs, admin/order/order_order_list.aspx.cs, order_order_info.aspx.cs, membercenter/ordserquery.aspx.cs */
CREATE TABLE [mx_orders] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderId] varchar(50) NOT NULL DEFAULT '',
	[UserId] nvarchar(50) NOT NULL DEFAULT '',
	[OrderDate] datetime NOT NULL DEFAULT getdate(),
	[ShopDate] datetime NOT NULL DEFAULT getdate(),
	[SuccessTime] datetime NOT NULL DEFAULT getdate(),
	[OrderStatus] int NOT NULL DEFAULT 0,
	[PaymentStatus] int NOT NULL DEFAULT 0,
	[OgisticsStatus] int NOT NULL DEFAULT 0,
	[OrderType] int NOT NULL DEFAULT 0,
	[PaymentType] varchar(50) NOT NULL DEFAULT '',
	[Courier] nvarchar(100) NOT NULL DEFAULT '',
	[TotalPrice] decimal(18,2) NOT NULL DEFAULT 0,
	[Carriage] decimal(18,2) NOT NULL DEFAULT 0,
	[FactPrice] decimal(18,2) NOT NULL DEFAULT 0,
	[Payment] decimal(18,2) NOT NULL DEFAULT 0,
	[FanlPrice] float NOT NULL DEFAULT 0,
	[ParvalueAndInte] int NOT NULL DEFAULT 0,
	[WhetherCouAndinte] varchar(50) NOT NULL DEFAULT '0',
	[Invoice] int NOT NULL DEFAULT 0,
	[BusinessmanID] nvarchar(100) NOT NULL DEFAULT '',
	[ConsigneeName] nvarchar(50) NOT NULL DEFAULT '',
	[ConsigneeRealName] nvarchar(50) NOT NULL DEFAULT '',
	[ConsigneeProvince] nvarchar(100) NOT NULL DEFAULT '',
	[ConsigneeAddress] nvarchar(200) NOT NULL DEFAULT '',
	[ConsigneeZip] varchar(20) NOT NULL DEFAULT '',
	[ConsigneeTel] varchar(50) NOT NULL DEFAULT '',
	[ConsigneePhone] varchar(50) NOT NULL DEFAULT '',
	[ConsigneeFax] varchar(50) NOT NULL DEFAULT '',
	[ConsigneeEmail] varchar(100) NOT NULL DEFAULT '',
	[ReceiverId] varchar(50) NOT NULL DEFAULT '0',
	[SaleUserID] nvarchar(50) NOT NULL DEFAULT '',
	[SaleUserType] nvarchar(100) NOT NULL DEFAULT '0',
	[Remark] nvarchar(1000) NOT NULL DEFAULT '',
	[FromWhere] varchar(50) NOT NULL DEFAULT '0',
	[RebateMoney] decimal(18,2) NOT NULL DEFAULT 0,
	[RebateStatus] int NOT NULL DEFAULT 0,
	[RebateTime] datetime NOT NULL DEFAULT getdate(),
	[EarningsTime] int NOT NULL DEFAULT 0
)
/* mx_orderproduct: OrderId = mx_orders.Id; columns from order/OrderComplete.aspx.cs, admin/order/order_modify.aspx.cs, membercenter/userorderdetail_LE.aspx.cs */
CREATE TABLE [mx_orderproduct] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderId] int NOT NULL DEFAULT 0,
	[ProId] int NOT NULL DEFAULT 0,
	[ProName] nvarchar(500) NOT NULL DEFAULT '',
	[ProImg] nvarchar(500) NOT NULL DEFAULT '',
	[ProClass] nvarchar(100) NOT NULL DEFAULT '',
	[ProPrice] decimal(18,2) NOT NULL DEFAULT 0,
	[ProNum] int NOT NULL DEFAULT 1,
	[ProColor] nvarchar(200) NOT NULL DEFAULT '',
	[ProYardage] nvarchar(200) NOT NULL DEFAULT '',
	[ProOtherPara] nvarchar(500) NOT NULL DEFAULT '',
	[Type] varchar(50) NOT NULL DEFAULT '0',
	[ParvalueAndInte] varchar(50) NOT NULL DEFAULT '0',
	[AddTime] datetime NOT NULL DEFAULT getdate()
)
/* mx_ordersoperation: columns from QuameLor.SQLServerDAL/Order/OrdersOperation.cs */
CREATE TABLE [mx_ordersoperation] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrdersId] varchar(50) NOT NULL DEFAULT '',
	[OperationMerber] varchar(20) NOT NULL DEFAULT '',
	[OperationType] varchar(20) NOT NULL DEFAULT '',
	[OperationTime] datetime NOT NULL DEFAULT getdate(),
	[OperationIP] varchar(30) NOT NULL DEFAULT ''
)
/* mx_orderleave: admin/order/order_order_info.aspx.cs (OrderLeave.Delete) */
CREATE TABLE [mx_orderleave] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
/* mx_paymentmoney: payments received; columns from admin/order/order_cash_pay.aspx.cs, order_order_info.aspx.cs, return_url.cs */
CREATE TABLE [mx_paymentmoney] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[orderid] varchar(50) NOT NULL DEFAULT '',
	[username] nvarchar(50) NOT NULL DEFAULT '',
	[gatheringdate] datetime NOT NULL DEFAULT getdate(),
	[gatheringmoney] decimal(18,2) NOT NULL DEFAULT 0,
	[PresentTicket] nvarchar(100) NOT NULL DEFAULT '',
	[remark] nvarchar(500) NOT NULL DEFAULT '',
	[NoteName] nvarchar(50) NOT NULL DEFAULT '',
	[NoteDate] datetime NOT NULL DEFAULT getdate()
)
/* mx_consignment: shipments; columns from admin/order/order_order_info.aspx.cs */
CREATE TABLE [mx_consignment] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[orderid] varchar(50) NOT NULL DEFAULT '',
	[username] nvarchar(50) NOT NULL DEFAULT '',
	[consignmentdate] datetime NOT NULL DEFAULT getdate(),
	[consignmentpeople] nvarchar(50) NOT NULL DEFAULT '',
	[consignmenttype] int NOT NULL DEFAULT 0,
	[expresscompany] nvarchar(100) NOT NULL DEFAULT '',
	[expressoddnumbers] varchar(100) NOT NULL DEFAULT '',
	[remark] nvarchar(500) NOT NULL DEFAULT ''
)
/* mx_remittanceinfo: bank remittances; columns from admin/order/order_bank_pay.aspx.cs */
CREATE TABLE [mx_remittanceinfo] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderId] varchar(50) NOT NULL DEFAULT '',
	[UserName] nvarchar(50) NOT NULL DEFAULT '',
	[RemittanceDate] datetime NOT NULL DEFAULT getdate(),
	[RemittanceMoney] decimal(18,2) NOT NULL DEFAULT 0,
	[RemintanceBank] int NOT NULL DEFAULT 0,
	[PresentTicket] decimal(18,2) NOT NULL DEFAULT 0,
	[InformMode] nvarchar(100) NOT NULL DEFAULT '',
	[Remark] nvarchar(500) NOT NULL DEFAULT '',
	[NoteName] nvarchar(50) NOT NULL DEFAULT '',
	[NoteDate] datetime NOT NULL DEFAULT getdate()
)
/* mx_prepaymoney: columns from admin/order/order_bank_pay.aspx.cs, order_cash_pay.aspx.cs */
CREATE TABLE [mx_prepaymoney] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[orderid] varchar(50) NOT NULL DEFAULT '',
	[PayoutMoney] decimal(18,2) NOT NULL DEFAULT 0
)
/* ======== Shop ======== */
/* mx_shopcategory: columns from QuameLor.SQLServerDAL/Shop/ShopCategory.cs */
CREATE TABLE [mx_shopcategory] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] nvarchar(50) NOT NULL DEFAULT '',
	[pid] int NOT NULL DEFAULT 0,
	[path] varchar(100) NOT NULL DEFAULT '',
	[sort] int NOT NULL DEFAULT 0,
	[isuse] int NOT NULL DEFAULT 1,
	[adddate] datetime NOT NULL DEFAULT getdate()
)
/* mx_shoplevel: columns from admin/shop/shoplevel_edite.aspx.cs */
CREATE TABLE [mx_shoplevel] (
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] nvarchar(50) NOT NULL DEFAULT '',
	[Price] decimal(18,2) NOT NULL DEFAULT 0,
	[ExpendDays] int NOT NULL DEFAULT 0,
	[ProCount] int NOT NULL DEFAULT 0,
	[ShopSpace] int NOT NULL DEFAULT 0,
	[Content] nvarchar(2000) NOT NULL DEFAULT '',
	[Attribute] nvarchar(200) NOT NULL DEFAULT '',
	[Sort] int NOT NULL DEFAULT 0
)
/* ======== Templates ======== */
/* mx_labeltype: columns from QuameLor.SQLServerDAL/Templates/LabelType.cs */
CREATE TABLE [mx_labeltype] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[name] varchar(20) NOT NULL DEFAULT '',
	[description] varchar(50) NOT NULL DEFAULT '',
	[creattime] datetime NOT NULL DEFAULT getdate()
)
/* mx_freelable: columns from QuameLor.SQLServerDAL/Templates/FreeLabel.cs (strict (int)/(string) reads) */
CREATE TABLE [mx_freelable] (
	[free_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[type_id] int NOT NULL DEFAULT 0,
	[free_name] varchar(50) NOT NULL DEFAULT '',
	[free_content] text NOT NULL DEFAULT '',
	[free_description] varchar(200) NOT NULL DEFAULT '',
	[free_createtime] datetime NOT NULL DEFAULT getdate(),
	[free_labeltype] int NOT NULL DEFAULT 0,
	[free_labelclass] int NOT NULL DEFAULT 0,
	[free_labelsql] varchar(500) NOT NULL DEFAULT ''
)
/* ======== ShopAalliance (sa_) ======== */
/* sa_websetting: columns from QuameLor.SQLServerDAL/ShopAalliance/SystemInfo/WebSetting.cs */
CREATE TABLE [sa_websetting] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WebName] varchar(100) NOT NULL DEFAULT '',
	[WebUrl] varchar(100) NOT NULL DEFAULT '',
	[WebSitePath] varchar(100) NOT NULL DEFAULT '',
	[WebShopUrl] varchar(100) NOT NULL DEFAULT '',
	[WebBbsUrl] varchar(100) NOT NULL DEFAULT '',
	[WebLogo] varchar(100) NOT NULL DEFAULT '',
	[WebImgHttp] varchar(100) NOT NULL DEFAULT '',
	[WebImgUrl] varchar(100) NOT NULL DEFAULT '',
	[WebTel] varchar(20) NOT NULL DEFAULT '',
	[WebFax] varchar(20) NOT NULL DEFAULT '',
	[WebEmail] varchar(30) NOT NULL DEFAULT '',
	[WebSalesTel] varchar(20) NOT NULL DEFAULT '',
	[WebState] int NOT NULL DEFAULT 1,
	[WebSateInfo] varchar(500) NOT NULL DEFAULT '',
	[MonthsBegTime] int NOT NULL DEFAULT 1,
	[MonthsEndTime] int NOT NULL DEFAULT 28,
	[EarningsTime] int NOT NULL DEFAULT 0,
	[EarningsPercentage] int NOT NULL DEFAULT 0,
	[Rate] int NOT NULL DEFAULT 0,
	[AccessMode] int NOT NULL DEFAULT 0,
	[MeteKey] varchar(500) NOT NULL DEFAULT '',
	[MeteDescription] varchar(5000) NOT NULL DEFAULT ''
)
/* sa_webcategories: columns from QuameLor.SQLServerDAL/ShopAalliance/SystemInfo/WebCategories.cs */
CREATE TABLE [sa_webcategories] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] varchar(20) NOT NULL DEFAULT '',
	[OrderId] int NOT NULL DEFAULT 0,
	[State] int NOT NULL DEFAULT 1
)
/* sa_memberaccount: alliance members; UPwd is the code that GetPwdModel looks up (the asFrom cookie value); Rate is a percent (order/OrderComplete.aspx.cs, QuameLor.SQLServerDAL/ShopAalliance/Member/MemberInfo.cs) */
CREATE TABLE [sa_memberaccount] (
	[UId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UPwd] varchar(50) NOT NULL DEFAULT '',
	[Email] varchar(100) NOT NULL DEFAULT '',
	[Rate] int NOT NULL DEFAULT 0
)
/* sa_memberinfo: UId = sa_memberaccount.UId; columns from QuameLor.SQLServerDAL/ShopAalliance/Member/MemberInfo.cs */
CREATE TABLE [sa_memberinfo] (
	[UId] int NOT NULL PRIMARY KEY,
	[UserName] varchar(50) NOT NULL DEFAULT '',
	[UPhone] varchar(20) NOT NULL DEFAULT '',
	[UMobile] varchar(20) NOT NULL DEFAULT '',
	[UFax] varchar(20) NOT NULL DEFAULT '',
	[UQQ] varchar(20) NOT NULL DEFAULT '',
	[UMSN] varchar(20) NOT NULL DEFAULT '',
	[UAddress] varchar(200) NOT NULL DEFAULT '',
	[UPostcode] varchar(20) NOT NULL DEFAULT '',
	[UIdNumber] varchar(20) NOT NULL DEFAULT '',
	[UNetAddress] varchar(100) NOT NULL DEFAULT '',
	[UNetName] varchar(50) NOT NULL DEFAULT '',
	[UNetCategories] varchar(20) NOT NULL DEFAULT '',
	[UNetBelong] varchar(20) NOT NULL DEFAULT '',
	[UNetBelongUnitsName] varchar(100) NOT NULL DEFAULT '',
	[UIntroduction] varchar(200) NOT NULL DEFAULT '',
	[UNotes] varchar(200) NOT NULL DEFAULT ''
)
/* sa_memberbank: UId is given by the caller (GetMaxID); columns from QuameLor.SQLServerDAL/ShopAalliance/Member/MemberBank.cs */
CREATE TABLE [sa_memberbank] (
	[UId] int NOT NULL PRIMARY KEY,
	[UBankType] varchar(20) NOT NULL DEFAULT '',
	[UPaymentBank] int NOT NULL DEFAULT 0,
	[UCollectionBank] varchar(200) NOT NULL DEFAULT '',
	[UBankNumber] varchar(50) NOT NULL DEFAULT '',
	[UBankName] varchar(20) NOT NULL DEFAULT ''
)
/* sa_earnings: columns from QuameLor.SQLServerDAL/ShopAalliance/Rebate/Earnings.cs */
CREATE TABLE [sa_earnings] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ETime] datetime NOT NULL DEFAULT getdate(),
	[MemberName] varchar(20) NOT NULL DEFAULT '',
	[UnOredrsCount] int NOT NULL DEFAULT 0,
	[UsOredrsCount] int NOT NULL DEFAULT 0,
	[UsCommissionMoeney] money NOT NULL DEFAULT 0,
	[EarningsPercentage] int NOT NULL DEFAULT 0,
	[TaxMoney] money NOT NULL DEFAULT 0,
	[Rate] int NOT NULL DEFAULT 0,
	[RateMoney] money NOT NULL DEFAULT 0,
	[UpMonthMoney] money NOT NULL DEFAULT 0,
	[CommissionMoney] money NOT NULL DEFAULT 0,
	[EState] int NOT NULL DEFAULT 0,
	[TreatmentName] varchar(50) NOT NULL DEFAULT '',
	[AuditName] varchar(50) NOT NULL DEFAULT '',
	[RebateName] varchar(50) NOT NULL DEFAULT '',
	[OrderIds] varchar(1000) NOT NULL DEFAULT '',
	[Notes] varchar(500) NOT NULL DEFAULT ''
)
/* sa_adpicture: columns from QuameLor.SQLServerDAL/ShopAalliance/Advertising/Adpicture.cs */
CREATE TABLE [sa_adpicture] (
	[Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Name] varchar(100) NOT NULL DEFAULT '',
	[ImgRarUrl] varchar(200) NOT NULL DEFAULT '',
	[State] int NOT NULL DEFAULT 1,
	[CreateTime] datetime NOT NULL DEFAULT getdate(),
	[Notes] varchar(200) NOT NULL DEFAULT ''
)
/* ======== Procedures ======== */
/* pPageList: paging for QuameLor.Controls PageCtrl.cs; @isCount = 1 returns the record count, otherwise page @PageIndex (from 1) of @PageSize rows */
CREATE PROCEDURE [pPageList]
	@tblName varchar(255),
	@strGotFields varchar(1000) = '*',
	@strSort varchar(200) = '',
	@OrderType bit = 0,
	@PageSize int = 10,
	@PageIndex int = 1,
	@strWhere varchar(2000) = '',
	@isCount bit = 0,
	@PKName varchar(200) = 'id'
AS
BEGIN
	DECLARE @sql varchar(8000)
	DECLARE @where varchar(2100)
	DECLARE @and varchar(2100)
	DECLARE @order varchar(400)
	SET @where = ''
	SET @and = ''
	IF @strWhere <> ''
	BEGIN
		SET @where = ' WHERE ' + @strWhere
		SET @and = ' AND (' + @strWhere + ')'
	END
	IF @isCount = 1
	BEGIN
		SET @sql = 'SELECT COUNT(*) AS Total FROM ' + @tblName + @where
	END
	ELSE
	BEGIN
		IF isnull(@strSort, '') = ''
			SET @strSort = @PKName
		IF @OrderType = 1
			SET @order = ' ORDER BY ' + @strSort + ' DESC'
		ELSE
			SET @order = ' ORDER BY ' + @strSort + ' ASC'
		IF @PageIndex <= 1
			SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(20)) + ' ' + @strGotFields + ' FROM ' + @tblName + @where + @order
		ELSE
			SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(20)) + ' ' + @strGotFields + ' FROM ' + @tblName
				+ ' WHERE ' + @PKName + ' NOT IN (SELECT TOP ' + CAST((@PageIndex - 1) * @PageSize AS varchar(20)) + ' ' + @PKName + ' FROM ' + @tblName + @where + @order + ')'
				+ @and + @order
	END
	EXEC(@sql)
END
/* pro_GetBuySameProduct: products of class @ProClass bought in orders (status @OrderStatus) that also hold product @ProId (QuameLor.SQLServerDAL/Product/ProductInfo.cs GetBuySameProduct) */
CREATE PROCEDURE [pro_GetBuySameProduct]
	@ProId int,
	@OrderStatus int,
	@ProClass varchar(50)
AS
BEGIN
	SELECT TOP 10 * FROM [mx_product]
	WHERE [pro_ID] <> @ProId AND [cid] = @ProClass
		AND [pro_ID] IN (SELECT [ProId] FROM [mx_orderproduct]
			WHERE [OrderId] IN (SELECT [OrderId] FROM [mx_orderproduct] WHERE [ProId] = @ProId)
			AND [OrderId] IN (SELECT [Id] FROM [mx_orders] WHERE [OrderStatus] = @OrderStatus))
	ORDER BY [pro_SaleNum] DESC
END
/* end */
