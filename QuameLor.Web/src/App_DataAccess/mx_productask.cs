namespace QuameLor.Web.App_DataAccess
{
	/// <summary>
	/// LINQ to SQL entity for dbo.mx_productask.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.mx_productask")]
	public class mx_productask
	{
	}
}
