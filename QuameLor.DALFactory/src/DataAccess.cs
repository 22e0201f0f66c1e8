/*
 * Picks the data-access implementation for each shop interface at run time from configuration. The
 * assembly name is read once from the DAL app setting into dalPath. Each Create method passes a
 * type name relative to that assembly's namespace, such as "Order.Orders", to CreateObject.
 * CreateObject loads the assembly, instantiates dalPath plus a dot plus the name, and the calling
 * method casts the result to the interface it returns. Nothing is cached here, so each successful
 * call yields a new object, and any load or lookup failure reaches the caller as null rather than
 * as an exception.
 */
using System.Reflection;
using System.Configuration;
using QuameLor.IDAL.SystemInfo;
using Product = QuameLor.IDAL.Product;
using ShopAalliance = QuameLor.IDAL.ShopAalliance;
using Sa_Channels = QuameLor.IDAL.ShopAalliance.Sa_Channels;
using Advertising = QuameLor.IDAL.ShopAalliance.Advertising;
using Rebate = QuameLor.IDAL.ShopAalliance.Rebate;
using Order = QuameLor.IDAL.Order;
using Shop = QuameLor.IDAL.Shop;
using Member = QuameLor.IDAL.Member;
using Accessories = QuameLor.IDAL.Accessories;
using Templates = QuameLor.IDAL.Templates;
using OrderCard = QuameLor.IDAL.OrderCard;

namespace QuameLor.DALFactory
{
	/// <summary>
	/// Abstract Factory pattern to create the DAL. 
	/// Update the AppSetting value DAL, to switch to a new database.
	/// </summary>
	public sealed class DataAccess
	{
		/// <summary>
		/// Read once per application domain from the appSettings section of the application's
		/// config file. The value is used both as the assembly name given to Assembly.Load and as
		/// the namespace prefix of every type name, so the data-access assembly must hold its
		/// classes under a root namespace equal to its assembly name. With a value of MyDal, the
		/// type sought for "Order.Orders" is MyDal.Order.Orders. If the key is absent this is null,
		/// the load in CreateObject then throws inside its try, and every factory method returns
		/// null.
		/// </summary>
		private static readonly string dalPath = ConfigurationSettings.AppSettings["DAL"];

		#region SystemInfo基础配置

		#region WebSettings
		/// <summary>
		/// Returns the SystemInfo interface brought in by the using directive. It is a different
		/// interface from ShopAalliance.SystemInfo.IWebSetting, which CreateSa_WebSetting returns
		/// from a different implementation type.
		/// </summary>
		public static IWebSetting CreateWebSetting()
		{
			// This pattern is shared by every factory method below. When CreateObject returns
			// null, the cast still succeeds and the caller gets null. If the type is found but
			// does not implement the interface, the cast throws InvalidCastException here, because
			// the cast sits outside CreateObject's try.
			return (IWebSetting)CreateObject("SystemInfo.WebSetting");			
		}
        public static IShopSetting CreateShopSetting()
        {
            return (IShopSetting)CreateObject("SystemInfo.ShopSetting");
        }
		public static ICustomerSetting CreateCustomerSetting()
		{
			return (ICustomerSetting)CreateObject("SystemInfo.CustomerSetting");
		}
		public static IMailSetting CreateMailSetting()
		{
			return (IMailSetting)CreateObject("SystemInfo.MailSetting");
		}
		public static IThumbnailsSetting CreateThumbnailsSetting()
		{
			return (IThumbnailsSetting)CreateObject("SystemInfo.ThumbnailsSetting");
		}
		#endregion
		
		#region Provinces
		public static IProvinces CreateProvinces()
		{
			return (IProvinces)CreateObject("SystemInfo.Provinces");
		}
		#endregion

		#region Mold 
		public static IMouldType CreateMouldType()
		{
			return (IMouldType)CreateObject("SystemInfo.MouldType");
		}
		public static IMouldInfo CreateMouldInfo()
		{
			return (IMouldInfo)CreateObject("SystemInfo.MouldInfo");
		}
		#endregion

		#region Channel 
		public static IArticleChannel CreateArticleChannel()
		{
			return (IArticleChannel)CreateObject("SystemInfo.ArticleChannel");
		}
		/// <summary>
		/// Written fully qualified, so it names the SystemInfo article interface and not
		/// Sa_Channels.IArticle, which CreateSa_Article returns.
		/// </summary>
		public static QuameLor.IDAL.SystemInfo.IArticle CreateArticle()
		{
			return (QuameLor.IDAL.SystemInfo.IArticle)CreateObject("SystemInfo.Article");
		}
		#endregion

		#region Sa_TerraceManage
		public static ITerraceManage CreateTerrace()
		{
			// The string names TerraceManage to match ITerraceManage, not the method name
			// CreateTerrace. The string must always name the implementing class, whatever the
			// factory method is called.
			return (ITerraceManage)CreateObject("SystemInfo.TerraceManage");
		}
		#endregion 

		#region BankType
		public static IBankAccount CreateBankAccount()
		{
			return (IBankAccount)CreateObject("SystemInfo.BankAccount");
		}
		#endregion

		#region BankInfo 
		public static IBankInfo CreateBankInfo()
		{
			return (IBankInfo)CreateObject("SystemInfo.BankInfo");
		}
		#endregion

		#region UpgradeDataBase 
		public static IUpgradeDataBase CreateUpgradeDataBase()
		{
			// Resolves like every other SystemInfo entry. The type string is only checked when the
			// method runs, so a renamed or missing class shows up as a null result at that point
			// and not at build time.
			return (IUpgradeDataBase)CreateObject("SystemInfo.UpgradeDataBase");
		}
		#endregion

		#region EmailInfo
		public static IEmailTemplate CreateEmailTemplate()
		{
			return (IEmailTemplate)CreateObject("SystemInfo.EmailTemplate");
		}
		#endregion

		#region ThumbnailListType 
		public static IThumbnailListSetting CreateThumbnailListSetting()
		{
			return (IThumbnailListSetting)CreateObject("SystemInfo.ThumbnailListSetting");
		}
		#endregion

		#region ShopStyle
		/// <summary>
		/// 创建商城导航条信息
		/// </summary>
		public static IShopStyle CreateShopStyle()
		{
			return (IShopStyle)CreateObject("SystemInfo.ShopStyle");
		}
		#endregion

		#endregion

		#region Product产品

		#region Productcalss, ProductBrand, ProductPropery, ProductUnit 
		/// <summary>
		/// 创建产品分类
		/// </summary>
		public static Product.IProductclass CreateProductcalss()
		{
			// The method name swaps two letters, but the type looked up is Product.Productclass,
			// which matches IProductclass. Callers use the method name as spelled, and the
			// data-access assembly must define the class name exactly as written in the string.
			return (Product.IProductclass)CreateObject("Product.Productclass");
		}
		/// <summary>
		/// 创建品牌分类
		/// </summary>
		public static Product.IProductBrand CreateProductBrand()
		{
			return (Product.IProductBrand)CreateObject("Product.ProductBrand");
		}
		/// <summary>
		/// 创建产品属性
		/// </summary>
		public static Product.IProductPropery CreateProductPropery()
		{
			// Here the string spells ProductProperty in full, while the interface and the method
			// use Propery. The implementing class therefore has to be named ProductProperty for
			// this lookup to succeed.
			return (Product.IProductPropery)CreateObject("Product.ProductProperty");
		}
		/// <summary>
		/// 创建产品单位
		/// </summary>
		public static Product.IProductUnit CreateProductUnit()
		{
			return (Product.IProductUnit)CreateObject("Product.ProductUnit");
		}
		#endregion

		#region ProductInfo
		/// <summary>
		/// 产品信息
		/// </summary>
		public static Product.IProductInfo CreateProductInfo()
		{
			return (Product.IProductInfo)CreateObject("Product.ProductInfo");
		}
		#endregion

		#region ProductAlbum
		/// <summary>
		/// 产品相册
		/// </summary>
		public static Product.IProductAlbum CreateProductAlbum()
		{
			return (Product.IProductAlbum)CreateObject("Product.ProductAlbum");
		}
		#endregion

		#region ProductClassNav
		public static Product.IProductClassNav CreateProductClassNav()
		{
			return (Product.IProductClassNav)CreateObject("Product.ProductClassNav");
		}
		#endregion

		#region Product_IntegratePurchas
		public static Product.IProduct_IntegratePurchas CreateProduct_IntegratePurchas()
		{
			return (Product.IProduct_IntegratePurchas)CreateObject("Product.Product_IntegratePurchas");
		}
		#endregion 

		#region ProductAution
		public static Product.IProductAuction CreateProductAuction()
		{
			return (Product.IProductAuction)CreateObject("Product.ProductAuction");
		}
		#endregion

		#region Product_Auction_Bid 
		public static Product.IProduct_Auction_Bid CreateProduct_Auction_Bid()
		{
			return (Product.IProduct_Auction_Bid)CreateObject("Product.Product_Auction_Bid");
		}
		#endregion

		#region Product_SendGroupBuyInfo
		/// <summary>
		/// The method name drops a letter (SendGrouBuyInfo), while both the interface and the type
		/// string use SendGroupBuyInfo.
		/// </summary>
		public static Product.IProduct_SendGroupBuyInfo CreateProduct_SendGrouBuyInfo()
		{
			return (Product.IProduct_SendGroupBuyInfo)CreateObject("Product.Product_SendGroupBuyInfo");
		}
		#endregion

		#region GroupBuy_OnlineSignUpInfo 
		public static Product.IGroupBuy_OnlineSignUpInfo CreateGroupBuy_OnlineSignUpInfo()
		{
			return (Product.IGroupBuy_OnlineSignUpInfo)CreateObject("Product.GroupBuy_OnlineSignUpInfo");
		}
		#endregion

		#region Deliver, Express, WashType 
		public static Product.IDeliver CreateDeliver()
		{
			return (Product.IDeliver)CreateObject("Product.Deliver");
		}
		public static Product.IExpress CreateExpress()
		{
			return (Product.IExpress)CreateObject("Product.Express");
		}
		public static Product.IWashType CreateWashType()
		{
			return (Product.IWashType)CreateObject("Product.WashType");
		}
		#endregion

		#region ProSize, ProSizeProperty 
		public static Product.IProSize CreateProSize()
		{
			return (Product.IProSize)CreateObject("Product.ProSize");
		}
		public static Product.IProSizeProperty CreateProSizeProperty()
		{
			return (Product.IProSizeProperty)CreateObject("Product.ProSizeProperty");
		}
		#endregion

        #region Gift
        public static Product.IProGifts CreateProGifts()
        {
            return (Product.IProGifts)CreateObject("Product.ProGifts");
        }
        public static Product.IProGiftGroup CreateProGiftGroup()
        {
            return (Product.IProGiftGroup)CreateObject("Product.ProGiftGroup");
        }
        public static Product.IProGiftPackage CreateProGiftPackage()
        {
            return (Product.IProGiftPackage)CreateObject("Product.ProGiftPackage");
        }
        #endregion

		#region ProAsk 
		public static Product.IProductAsk CreateAsk()
		{
			// CreateAsk resolves to Product.ProductAsk, matching IProductAsk, and CreateAskReply
			// below resolves to Product.ProAskReply. Each string follows its implementing class,
			// not its method name.
			return (Product.IProductAsk)CreateObject("Product.ProductAsk");
		}
		#endregion

		#region ProAskReply 
		public static Product.IProAskReply CreateAskReply()
		{
			return (Product.IProAskReply)CreateObject("Product.ProAskReply");
		}
		#endregion

		#region ProComment
		public static Product.IProComment CreateProComment()
		{
			return (Product.IProComment)CreateObject("Product.ProComment");
		}
		#endregion 

		#endregion

		#region 联盟分站

		#region SystemInfo
		#region WebSetting
		public static ShopAalliance.SystemInfo.IWebSetting CreateSa_WebSetting()
		{
			// Alliance sub-site types sit one level deeper, under dalPath.ShopAalliance, and the
			// string keeps that namespace spelling. With MyDal as the setting, the class sought is
			// MyDal.ShopAalliance.SystemInfo.WebSetting, separate from MyDal.SystemInfo.WebSetting
			// used by CreateWebSetting.
			return (ShopAalliance.SystemInfo.IWebSetting)CreateObject("ShopAalliance.SystemInfo.WebSetting");
		}
		#endregion
		
		#region WebCategories 
		public static ShopAalliance.SystemInfo.IWebCategories CreateSa_WebCategories()
		{
			return (ShopAalliance.SystemInfo.IWebCategories)CreateObject("ShopAalliance.SystemInfo.WebCategories");
		}
		#endregion
		#endregion

		#region Sa_Channels 
		#region ArticleChannel
		public static Sa_Channels.IArticleChannel CreateSa_ArticleChannel()
		{
			// The Sa_Channels alias already includes ShopAalliance in the return type, but the
			// type string must still spell out the full ShopAalliance.Sa_Channels path. The same
			// holds for the Advertising and Rebate entries below, whose aliases also point inside
			// ShopAalliance.
			return (Sa_Channels.IArticleChannel)CreateObject("ShopAalliance.Sa_Channels.ArticleChannel");
		}
		#endregion
		#region Article
		public static Sa_Channels.IArticle CreateSa_Article()
		{
			return (Sa_Channels.IArticle)CreateObject("ShopAalliance.Sa_Channels.Article");
		}
		#endregion
		#endregion

		#region Sa_Member
		#region MemberAccount
		public static ShopAalliance.Member.IMemberAccount CreateSa_MemberAccount()
		{
			return (ShopAalliance.Member.IMemberAccount)CreateObject("ShopAalliance.Member.MemberAccount");
		}
		#endregion
		#region MemberInfo
		public static ShopAalliance.Member.IMemberInfo CreateSa_MemberInfo()
		{
			// This is the alliance member record. CreateMemberInfo further down returns the
			// main-site Member.IMemberInfo from the Member.MemberInfo class, and the two
			// interfaces are not interchangeable.
			return (ShopAalliance.Member.IMemberInfo)CreateObject("ShopAalliance.Member.MemberInfo");
		}
		#endregion
		#region MemberBank 
		public static ShopAalliance.Member.IMemberBank CreateSa_MemberBank()
		{
			return (ShopAalliance.Member.IMemberBank)CreateObject("ShopAalliance.Member.MemberBank");
		}
		#endregion 
		#endregion

		#region Sa_Advertising
		#region Advertising
		public static Advertising.IAdvertising CreateSa_Advertising()
		{
			return (Advertising.IAdvertising)CreateObject("ShopAalliance.Advertising.Advertising");
		}
		#endregion

		#region Adpicture 
		public static Advertising.IAdpicture CreateSa_Adpicture()
		{
			return (Advertising.IAdpicture)CreateObject("ShopAalliance.Advertising.Adpicture");
		}
		#endregion 

		#endregion

		#region Sa_Rebate 
		#region ShopReport
		public static Rebate.IShopReport CreateSa_ShopReport()
		{
			// The short Rebate alias shortens only the return type. The lookup still needs the
			// full ShopAalliance.Rebate.ShopReport path under dalPath.
			return (Rebate.IShopReport)CreateObject("ShopAalliance.Rebate.ShopReport");
		}
		#endregion

		#region Earnings 
		public static Rebate.IEarnings CreateSa_Earnings()
		{
			return (Rebate.IEarnings)CreateObject("ShopAalliance.Rebate.Earnings");
		}
		#endregion
		#endregion

		#endregion

		#region Order订单购物

		#region ShoppingCard 
		/// <summary>
		/// Gives the shopping-card data access. The cart interface returned by CreateCart below is
		/// backed by a differently named class.
		/// </summary>
		public static Order.IShoppingCard CreateShoppingCard()
		{
			return (Order.IShoppingCard)CreateObject("Order.ShoppingCard");
		}
		#endregion 

		#region Orders 
		public static Order.IOrders CreateOrders()
		{
			return (Order.IOrders)CreateObject("Order.Orders");
		}
		#endregion 
		
		#region Cart
		public static Order.ICart CreateCart()
		{
			// The implementation type is Order.CardShopping, not a class named Cart. Renaming the
			// interface or the class does not update this string, and a mismatch only appears as a
			// null result when the method runs.
			return (Order.ICart)CreateObject("Order.CardShopping");
		}
		#endregion

		#region CodeOrderStep 
		public static Order.ICodeOrderStep CreateCodeOrderStep()
		{
			return (Order.ICodeOrderStep)CreateObject("Order.CodeOrderStep");
		}
		#endregion 

		#region OrderProduct
		public static Order.IOrderProduct CreateOrderProduct()
		{
			return (Order.IOrderProduct)CreateObject("Order.OrderProduct");
		}
		#endregion

		#region RemittanceInfo
		public static Order.IRemittanceInfo CreateRemittanceInfo()
		{
			return (Order.IRemittanceInfo)CreateObject("Order.RemittanceInfo");
		}
		#endregion

		#region ConsignMent 
		public static Order.IConsignMent CreateConsignMent()
		{
			return (Order.IConsignMent)CreateObject("Order.ConsignMent");
		}
		#endregion

		#region InvoiceItem 
		public static Order.IInvoiceItem CreateInvoiceItem()
		{
			return (Order.IInvoiceItem)CreateObject("Order.InvoiceItem");
		}
		#endregion
		
		#region OrderLeave
		public static Order.IOrderLeave CreateOrderLeave()
		{
			return (Order.IOrderLeave)CreateObject("Order.OrderLeave");
		}
		#endregion

		#region OrderTransfer
		public static Order.IOrderTransfer CreateOrderTransfer()
		{
			return (Order.IOrderTransfer)CreateObject("Order.OrderTransfer");
		}
		#endregion

		#region PaymentMoney
		public static Order.IPaymentMoney CreatePaymentMoney()
		{
			return (Order.IPaymentMoney)CreateObject("Order.PaymentMoney");
		}
		#endregion

		#region PrepayMoney
		public static Order.IPrepayMoney CreatePrepayMoney()
		{
			return (Order.IPrepayMoney)CreateObject("Order.PrepayMoney");
		}
		#endregion

		#region RefundMent
		public static Order.IRefundMent CreateRefundMent()
		{
			return (Order.IRefundMent)CreateObject("Order.RefundMent");
		}
		#endregion 

		#region ShopProfileProvider 
		public static Order.IShopProfileProvider CreateShopProfileProvider()
		{
			// Like every entry under Order, this resolves to a class in the dalPath.Order
			// namespace, created through its public parameterless constructor.
			return (Order.IShopProfileProvider)CreateObject("Order.ShopProfileProvider");
		}
		#endregion 

		#region OrdersOperation 
		public static Order.IOrdersOperation CreateOrdersOperation()
		{
			return (Order.IOrdersOperation)CreateObject("Order.OrdersOperation");
		}
		#endregion 

		#endregion 

		#region Shop会员商城

		#region ShopCategory 
		public static Shop.IShopCategory CreateShopCategory()
		{
			return (Shop.IShopCategory)CreateObject("Shop.ShopCategory");
		}
		#endregion 

		#region ShopLevel 
		public static Shop.IShopLevel CreateShopLevel()
		{
			return (Shop.IShopLevel)CreateObject("Shop.ShopLevel");
		}
		#endregion 
		#endregion

		#region Member会员

		#region Sys_MemberRank
		public static Member.IMemberRank CreateMemberRank()
		{
			return (Member.IMemberRank)CreateObject("Member.MemberRank");
		}
		#endregion

		#region MemberInfo
		public static Member.IMemberInfo CreateMemberInfo()
		{
			// The main-site member record, distinct from the alliance one returned by
			// CreateSa_MemberInfo.
			return (Member.IMemberInfo)CreateObject("Member.MemberInfo");
		}
		#endregion

		#region MemberAccount
		public static Member.IMemberAccount CreateMemberAccount()
		{
			return (Member.IMemberAccount)CreateObject("Member.MemberAccount");			
		}
		#endregion

		#region UserInfoNote
		public static Member.IUserInfoNote CreateInfoNote()
		{
			// The method is CreateInfoNote, but the class looked up is Member.UserInfoNote,
			// matching IUserInfoNote.
			return (Member.IUserInfoNote)CreateObject("Member.UserInfoNote");	
		}
		#endregion

		#region Message
		public static Member.IMessage CreateMessage()
		{
			return (Member.IMessage)CreateObject("Member.Message");
		}
		#endregion 

		#region 积分等级
		
		#region UserinAndExp
		public static Member.IUserinAndExp CreateUserinAndExp()
		{
			return (Member.IUserinAndExp)CreateObject("Member.UserinAndExp");
		}
		#endregion

		#region Integral
		public static Member.IIntegral CreateIntegral()
		{
			return (Member.IIntegral)CreateObject("Member.Integral");
		}
		#endregion
		
		#endregion

		#region Mailinfo 邮件信息
		public static Member.IMailinfo CreateMailinfo()
		{
			return (Member.IMailinfo)CreateObject("Member.Mailinfo");
		}
		#endregion

		#region MailReceiver 
		public static Member.IMailReceiver CreateMailReceiver()
		{
			return (Member.IMailReceiver)CreateObject("Member.MailReceiver");
		}
		#endregion 

		#region ReceAddress
		public static Member.IReceAddress CreateReceAddress()
		{
			return (Member.IReceAddress)CreateObject("Member.ReceAddress");	
		}
		#endregion

		#region Magazine 
		public static Member.IMagazine CreateMagazine()
		{
			return (Member.IMagazine)CreateObject("Member.Magazine");
		}
		#endregion 

		#region MemberColor,MemberStyle 

		public static Member.IMemberColor CreateMemberColor()
		{
			return(Member.IMemberColor)CreateObject("Member.MemberColor");
		}
		public static Member.IMemberStyle CreateMemberStyle()
		{
			return (Member.IMemberStyle)CreateObject("Member.MemberStyle");
		}

		#endregion
      

        #region 商户RBAC
        public static Member.IRole CreateRole()
        {
            // Role and the Roles_Permissions below are separate classes under dalPath.Member. Each
            // call creates its own instance, so the two objects share no state through this
            // factory.
            return (Member.IRole)CreateObject("Member.Role");
        }
        
        public static Member.IRoles_Permissions CreateRoles_Permissions()
        {
            return (Member.IRoles_Permissions)CreateObject("Member.Roles_Permissions");
        }
        #endregion 

		#endregion

		#region Accessories 附件

		#region AdvertiseManage 
		public static Accessories.IAdvertiseManage CreateAdvertiseManage()
		{
			return (Accessories.IAdvertiseManage)CreateObject("Accessories.AdvertiseManage");
		}
		#endregion 

		#region Questionnaire 
		public static Accessories.IQuestionnaire CreateQuestion()
		{
			// CreateQuestion returns the questionnaire (Accessories.Questionnaire), while
			// CreateQuestList below returns IQuestion from Accessories.Question. The method names
			// do not line up with the type names, so check the string before changing either.
			return (Accessories.IQuestionnaire)CreateObject("Accessories.Questionnaire");
		}
		#endregion

		#region Question 
		public static Accessories.IQuestion CreateQuestList()
		{
			return (Accessories.IQuestion)CreateObject("Accessories.Question");
		}
		#endregion 

		#region Helllink 
		public static Accessories.IHailhellowlink CreateHailhellowlink()
		{
			return (Accessories.IHailhellowlink)CreateObject("Accessories.Hailhellowlink");
		}
		#endregion 

		#region Outofstock
		public static Accessories.IOutofstock CreateOutofstock()
		{
			return (Accessories.IOutofstock)CreateObject("Accessories.Outofstock");
		}
		#endregion

		#region Collection 
		public static Accessories.ICollection CreateCollection()
		{
			return (Accessories.ICollection)CreateObject("Accessories.Collection");
		}
		#endregion

		#region Leaveword 留言系统
		public static Accessories.ILeaveword CreateLeaveword()
		{
			return (Accessories.ILeaveword)CreateObject("Accessories.Leaveword");
		}
		#endregion

		#region CommentForm
		public static Accessories.ICommentForm CreateCommentForm()
		{
			return (Accessories.ICommentForm)CreateObject("Accessories.CommentForm");
		}
		#endregion

		#region CommentInfo
		public static Accessories.ICommentInfo CreateCommentInfo()
		{
			return (Accessories.ICommentInfo)CreateObject("Accessories.CommentInfo");
		}
		#endregion

		#region CommnetReply
		public static Accessories.ICommentReply CreateCommentReply()
		{
			return (Accessories.ICommentReply)CreateObject("Accessories.CommentReply");
		}
		#endregion 

		#region IndexAds 首页图片
		public static Accessories.IIndexAds CreateIndexAds()
		{
			return (Accessories.IIndexAds)CreateObject("Accessories.IndexAds");	
		}
		#endregion

		#region ProIndexAlbum  首页产品展示
		public static Accessories.IProIndexAlbum CreateProIndexAlbum()
		{
			return (Accessories.IProIndexAlbum)CreateObject("Accessories.ProIndexAlbum");
		}
		#endregion

		#region ProductIndexPhoto
		public static Accessories.IProductIndexPhoto CreateProductIndexPhoto()
		{
			return (Accessories.IProductIndexPhoto)CreateObject("Accessories.ProductIndexPhoto");
		}
		#endregion

		#region EmailOrder
		public static Accessories.IEmailOrder CreateEmailOrder()
		{
			return (Accessories.IEmailOrder)CreateObject("Accessories.EmailOrder");
		}
		#endregion
		
		#endregion

		#region Template 模版

		#region Label 
		public static Templates.ILabel CreateLabel()
		{
			// Template types are looked up under dalPath.Templates, using the plural namespace
			// name that the alias also uses.
			return (Templates.ILabel)CreateObject("Templates.Label");
		}
		#endregion 

		#region LabelType 
		public static Templates.ILabelType CreateLabelType()
		{
			return (Templates.ILabelType)CreateObject("Templates.LabelType");
		}
		#endregion

		#region FreeLabel 
		public static Templates.IFreeLabel CreateFreeLabel()
		{
			return (Templates.IFreeLabel)CreateObject("Templates.FreeLabel");
		}
		#endregion 

		#endregion

        #region 订单卡
        public static OrderCard.IOrderCardInfo CreateOrderCardInfo()
        {
            // Card entries resolve under dalPath.OrderCard, a namespace separate from Order.
            return (OrderCard.IOrderCardInfo)CreateObject("OrderCard.OrderCardInfo");
        }
        #endregion

        #region 管理员登录日志

        /// <summary>
        /// 管理员登录日志
        /// </summary>
        public static IDAL.Admin.IAdminLoginLog CreateAdminLoginLog()
        {
            // The admin interfaces are reached through the IDAL namespace relative to QuameLor,
            // since no alias is declared for them in the using list; the implementation types sit
            // under "Admin.".
            return (IDAL.Admin.IAdminLoginLog)CreateObject("Admin.AdminLoginLog");
        }
        #endregion
        #region 管理员
        public static IDAL.Admin.IAdministrators CreateAdministrators()
        {
            // Like CreateAdminLoginLog above, this reaches the admin interface through IDAL
            // relative to QuameLor. It resolves to a class under dalPath.Admin.
            return (IDAL.Admin.IAdministrators)CreateObject("Admin.Administrators");
        }           
        #endregion

		/// <summary>
		/// Public, so a caller can also request a class that no factory method covers by passing
		/// its name relative to dalPath. The result is untyped, and the caller casts it to the
		/// interface it expects.
		/// </summary>
		public static object CreateObject(string className)
		{
			try
			{
				// Loads the assembly on every call. CreateInstance runs the type's public
				// parameterless constructor, and it returns null when no type has that exact full
				// name; the search is case-sensitive. For dalPath MyDal and "Member.Role", the
				// result is a new MyDal.Member.Role.
				return Assembly.Load(dalPath).CreateInstance(dalPath+"."+className);
			}
			catch
			{
				// Every exception is absorbed here: a failed load, a null dalPath, or a
				// constructor that throws, which surfaces wrapped in TargetInvocationException. A
				// null result therefore does not tell the caller which step failed, and callers
				// that use the result without a null check fail later with NullReferenceException.
				return null;
			}
		}
	}
}
