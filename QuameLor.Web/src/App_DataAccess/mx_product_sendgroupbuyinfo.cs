namespace QuameLor.Web.App_DataAccess
{
	/// <summary>
	/// LINQ to SQL entity for dbo.mx_product_sendgroupbuyinfo.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_product_sendgroupbuyinfo")]
	public class mx_product_sendgroupbuyinfo
	{
	}
}
