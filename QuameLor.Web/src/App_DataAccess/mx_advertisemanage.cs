namespace QuameLor.Web.App_DataAccess
{
	/// <summary>
	/// LINQ to SQL entity for dbo.mx_advertisemanage.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_advertisemanage")]
	public class mx_advertisemanage
	{
	}
}
