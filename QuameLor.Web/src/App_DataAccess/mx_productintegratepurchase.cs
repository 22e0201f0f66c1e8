namespace QuameLor.Web.App_DataAccess
{
	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productintegratepurchase.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productintegratepurchase")]
	public class mx_productintegratepurchase
	{
	}
}
