/*
 * Holds one affiliate website category with a name, an integer OrderId and an integer state.
 */
using System;

namespace QuameLor.Model.ShopAalliance.SystemInfo
{
    /// <summary>
    /// 联盟网站类别
    /// </summary>
    public class WebCategories
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int OrderId { get; set; }
        public int State { get; set; }
    }
}
