/*
 * Groups the shop options into one object of plain properties: int options such as visitor buying,
 * coupons, thumbnails, watermark, number limit, order receiving and deposits, and strings for
 * order text, contact details and four picture paths. Nothing here validates the values or gives
 * them defaults.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 商城设置
    /// </summary>
    public class ShopSetting
    {
        public int ShopId { get; set; }
        public int AllowVisitorBuy { get; set; }
        public int Coupon { get; set; }
        public int Thumbnails { get; set; }
        public int WaterMark { get; set; }
        public int NumberLimit { get; set; }
        public int OrdersReceive { get; set; }
        public string OrdersText { get; set; }
        public string Tel { get; set; }
        public string Adress { get; set; }
        public string Zip { get; set; }
        public int AllowGroupbuyDeposit { get; set; }
        public int AllowAuctionDeposit { get; set; }
        public string ListPicPath { get; set; }
        public string MidPicPath { get; set; }
        public string ColorPicPath { get; set; }
        public string OriPicPath { get; set; }
    }
}
