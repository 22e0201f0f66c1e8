using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 浏览过的商品(cookies)
    /// </summary>
    public class ProductCookesModel
    {
    }
}
