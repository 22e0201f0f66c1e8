using System;

namespace QuameLor.Web.UI
{
    /// <summary>
    /// 订单的状态(mx_orders.OrderStatus)、付款状态(PaymentStatus)、物流状态(OgisticsStatus)及其显示文字。
    /// 各状态的值从 0 起连续，后台订单列表把最后一个值当作不能再改的状态。
    /// </summary>
    public class OrdersStatusEnum
    {
        /// <summary>
        /// 订单状态：下单为 0，后台确认 1、取消或作废 2、完成交易 3；会员自己取消为 5
        /// </summary>
        public enum OrderStatu
        {
            等待付款 = 0,
            已确认 = 1,
            已取消 = 2,
            交易完成 = 3,
            交易成功 = 4,
            取消交易 = 5
        }

        /// <summary>
        /// 付款状态：下单为 0，后台登记现金或汇款付款为 1，支付宝付款为 4
        /// </summary>
        public enum PaymentStatu
        {
            未付款 = 0,
            付款 = 1,
            付款中 = 2,
            已付清 = 3,
            Payment = 4,
            已付款 = 5
        }

        /// <summary>
        /// 物流状态：下单为 0，配货中 1，发货后 2，客户签收(后台登记)为 3；会员自己签收为 5
        /// </summary>
        public enum OgisticsStatus
        {
            未发货 = 0,
            配货中 = 1,
            已发货 = 2,
            物流验收成功 = 3,
            配货完成 = 4,
            已签收 = 5
        }

        /// <summary>
        /// 汇款方式（调用方没有用到具体的值）
        /// </summary>
        public enum RemitJoinMode
        {
        }

        /// <summary>
        /// 订单状态的显示文字
        /// </summary>
        public string OrderStatus(int status)
        {
            return GetName(typeof(OrderStatu), status);
        }

        /// <summary>
        /// 付款状态的显示文字（4 的名称 Payment 由支付宝返回页沿用，显示为“支付宝付款”）
        /// </summary>
        public string PaymentStatus(int status)
        {
            return status == (int)PaymentStatu.Payment ? "支付宝付款" : GetName(typeof(PaymentStatu), status);
        }

        /// <summary>
        /// 物流状态的显示文字
        /// </summary>
        public string OgisticsStatu(int status)
        {
            return GetName(typeof(OgisticsStatus), status);
        }

        /// <summary>
        /// 汇款方式的显示文字
        /// </summary>
        public string RemitJoinModes(int status)
        {
            return GetName(typeof(RemitJoinMode), status);
        }

        /// <summary>
        /// 枚举中该值的名称，没有该值时为空串
        /// </summary>
        private static string GetName(Type enumType, int value)
        {
            return Enum.GetName(enumType, value) ?? string.Empty;
        }
    }
}
