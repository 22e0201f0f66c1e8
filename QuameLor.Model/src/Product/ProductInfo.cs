/*
 * Holds one product record: identity and category, pricing, points, images, SEO text, weight,
 * stock, audit and state, related items, timestamps, click and sales counts, auto-timing fields,
 * publisher, templates, and the colour, size and wash options. Most flags are ints and most lists
 * are kept as strings, so callers parse them. Only the brand id is nullable. pro_CID_Other holds
 * an extra category string beside pro_CID.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 商品信息
    /// </summary>
    public class ProductInfo
    {
        public int pro_ID { get; set; }
        public string pro_Property { get; set; }
        public string pro_CID { get; set; }
        /// <summary>
        /// pro_BrandID is the only nullable id here, so a product may be stored without a brand.
        /// </summary>
        public int? pro_BrandID { get; set; }
        public string pro_Name { get; set; }
        public string pro_Model { get; set; }
        public string pro_NO { get; set; }
        public string pro_KeyWord { get; set; }
        /// <summary>
        /// The shop, market, cost and integral prices are decimals, but pro_RatingDiscount is a
        /// string, so callers must parse any values it holds.
        /// </summary>
        public decimal pro_ShopPrice { get; set; }
        public decimal pro_MarketPrice { get; set; }
        public string pro_RatingDiscount { get; set; }
        public decimal pro_EPoints { get; set; }
        public decimal pro_DonateIntegral { get; set; }
        public string pro_Thumbnail { get; set; }
        public string pro_Images { get; set; }
        public string pro_Original { get; set; }
        public string pro_Synopsis { get; set; }
        public string pro_Content { get; set; }
        public string pro_MetaKeywords { get; set; }
        public string pro_MetaDescription { get; set; }
        public string pro_MetaTitle { get; set; }
        public decimal pro_Weight { get; set; }
        public int pro_WeightUnit { get; set; }
        /// <summary>
        /// pro_Stock and pro_Alarm are plain ints, and nothing here compares them or keeps IsLack
        /// in line with the stock.
        /// </summary>
        public int pro_Stock { get; set; }
        public string pro_Unit { get; set; }
        public int pro_Alarm { get; set; }
        public int pro_AuditCount { get; set; }
        public int pro_Audit { get; set; }
        public string pro_State { get; set; }
        public string pro_Designation { get; set; }
        /// <summary>
        /// Related product and article ids are kept as single strings, not as typed lists.
        /// </summary>
        public string pro_RelatingproID { get; set; }
        public string pro_RelatingArtID { get; set; }
        public DateTime pro_CreateTime { get; set; }
        public DateTime pro_UpdateTime { get; set; }
        public int pro_OnClicks { get; set; }
        public int pro_IsAllowComment { get; set; }
        public int pro_SaleNum { get; set; }
        public decimal pro_CostPrice { get; set; }
        /// <summary>
        /// pro_AutoUp and pro_AutoDown cannot be null, so unset times read as DateTime.MinValue
        /// next to the integer pro_IsAuto flag.
        /// </summary>
        public DateTime pro_AutoUp { get; set; }
        public DateTime pro_AutoDown { get; set; }
        public int pro_IsAuto { get; set; }
        public int pro_SaleType { get; set; }
        public decimal pro_IntegralPrice { get; set; }
        public string pro_Area { get; set; }
        public int pro_PutoutID { get; set; }
        public int pro_PutoutType { get; set; }
        public string pro_Templates { get; set; }
        public string pro_ContentTemplate { get; set; }
        /// <summary>
        /// pro_Color, pro_ColorImg, pro_WashType, pro_Size and pro_SizeProperty are plain strings,
        /// so any lists inside them must be split by callers.
        /// </summary>
        public string pro_Color { get; set; }
        public string pro_ColorImg { get; set; }
        public string pro_WashType { get; set; }
        public string pro_Size { get; set; }
        public int pro_IsGift { get; set; }
        public string pro_SizeProperty { get; set; }
        public decimal pro_GiftPrice { get; set; }
        /// <summary>是否缺货</summary>
        public int IsLack { get; set; }
        public int Pro_isInvocation { get; set; }
        public int Pro_isFlush { get; set; }
        public string pro_CID_Other { get; set; }
        /// <summary>页面附加数据：评论总数|平均分|咨询数|销量|礼包id</summary>
        public string CustomData { get; set; }
    }
}
