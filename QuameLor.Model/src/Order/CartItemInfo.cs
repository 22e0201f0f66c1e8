using System;

namespace QuameLor.Model.Order
{
    /// <summary>
    /// 购物车项(会员配置文件)
    /// </summary>
    [Serializable]
    public class CartItemInfo
    {
    }
}
