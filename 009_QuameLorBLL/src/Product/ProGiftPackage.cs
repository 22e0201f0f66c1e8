using System;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProGiftPackage(商品套装)
	/// </summary>
	public class ProGiftPackage
	{
	}
}
