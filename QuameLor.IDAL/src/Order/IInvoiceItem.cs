namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层InvoiceItem
	/// </summary>
	public interface IInvoiceItem
	{
	}
}
