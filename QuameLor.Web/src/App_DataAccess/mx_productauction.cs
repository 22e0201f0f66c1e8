namespace QuameLor.Web.App_DataAccess
{
	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productauction.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productauction")]
	public class mx_productauction
	{
	}
}
