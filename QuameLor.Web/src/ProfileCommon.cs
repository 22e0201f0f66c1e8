/*
 * Gives typed access to two profile properties, ShoppingCart and WishList, each a ProfileCart cast
 * from the weakly typed value ProfileBase stores.
 */
using System;
using System.Collections.Generic;
using System.Web.Profile;

using QuameLor.Model.Order;

/// <summary>
/// 会员配置文件（网站项目中由 &lt;profile&gt; 生成的类）：购物车与收藏夹，存放在配置文件属性中
/// </summary>
public class ProfileCommon : ProfileBase
{
    public virtual ProfileCart ShoppingCart
    {
        get { return (ProfileCart)this.GetPropertyValue("ShoppingCart"); }
        set { this.SetPropertyValue("ShoppingCart", value); }
    }

    public virtual ProfileCart WishList
    {
        get { return (ProfileCart)this.GetPropertyValue("WishList"); }
        set { this.SetPropertyValue("WishList", value); }
    }

    public virtual ProfileCommon GetProfile(string username)
    {
        // ProfileBase.Create loads the profile for the given user name; the cast holds only when
        // ProfileCommon is the configured profile type.
        return (ProfileCommon)ProfileBase.Create(username);
    }
}

/// <summary>
/// 配置文件中的购物车项列表
/// </summary>
[Serializable]
public class ProfileCart
{
    private readonly List<CartItemInfo> cartItems = new List<CartItemInfo>();

    public List<CartItemInfo> CartItems
    {
        get { return cartItems; }
    }

    public void Add(CartItemInfo item)
    {
        // Items are appended as given and never merged, so an equal item already in the list can
        // appear twice.
        cartItems.Add(item);
    }
}
