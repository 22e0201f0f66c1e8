namespace QuameLor.Web.App_DataAccess {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute()]
	public partial class QuameLorDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region 可扩展性方法定义
    partial void OnCreated();
    #endregion
		
		public QuameLorDataContext() : 
				base(global::System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public QuameLorDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public QuameLorDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public QuameLorDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public QuameLorDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<mx_product> mx_product
		{
			get
			{
				return this.GetTable<mx_product>();
			}
		}
		
		public System.Data.Linq.Table<mx_productclass> mx_productclass
		{
			get
			{
				return this.GetTable<mx_productclass>();
			}
		}
		
		public System.Data.Linq.Table<mx_productbrand> mx_productbrand
		{
			get
			{
				return this.GetTable<mx_productbrand>();
			}
		}
		
		public System.Data.Linq.Table<mx_article> mx_article
		{
			get
			{
				return this.GetTable<mx_article>();
			}
		}
		
		public System.Data.Linq.Table<mx_articlechannel> mx_articlechannel
		{
			get
			{
				return this.GetTable<mx_articlechannel>();
			}
		}
		
		public System.Data.Linq.Table<mx_productproperty> mx_productproperty
		{
			get
			{
				return this.GetTable<mx_productproperty>();
			}
		}
		
		public System.Data.Linq.Table<mx_advertisemanage> mx_advertisemanage
		{
			get
			{
				return this.GetTable<mx_advertisemanage>();
			}
		}
		
		public System.Data.Linq.Table<mx_indexAds> mx_indexAds
		{
			get
			{
				return this.GetTable<mx_indexAds>();
			}
		}
		
		public System.Data.Linq.Table<mx_product_sendgroupbuyinfo> mx_product_sendgroupbuyinfo
		{
			get
			{
				return this.GetTable<mx_product_sendgroupbuyinfo>();
			}
		}
		
		public System.Data.Linq.Table<mx_productalbum> mx_productalbum
		{
			get
			{
				return this.GetTable<mx_productalbum>();
			}
		}
		
		public System.Data.Linq.Table<mx_productask> mx_productask
		{
			get
			{
				return this.GetTable<mx_productask>();
			}
		}
		
		public System.Data.Linq.Table<mx_productauction> mx_productauction
		{
			get
			{
				return this.GetTable<mx_productauction>();
			}
		}
		
		public System.Data.Linq.Table<mx_productintegratepurchase> mx_productintegratepurchase
		{
			get
			{
				return this.GetTable<mx_productintegratepurchase>();
			}
		}
		
		public System.Data.Linq.Table<mx_progifts> mx_progifts
		{
			get
			{
				return this.GetTable<mx_progifts>();
			}
		}
		
		public System.Data.Linq.Table<mx_giftgroup> mx_giftgroup
		{
			get
			{
				return this.GetTable<mx_giftgroup>();
			}
		}
		
		public System.Data.Linq.Table<mx_giftpackage> mx_giftpackage
		{
			get
			{
				return this.GetTable<mx_giftpackage>();
			}
		}
	}
}
#pragma warning restore 1591
