using System;

namespace QuameLor.Web.UI
{
    /// <summary>
    /// 会员收支记录(mx_userinandexp)的状态
    /// </summary>
    public static class IncomeExpenseEnum
    {
        /// <summary>
        /// 收支类型(InComeandExpState)：会员汇款登记为 0（金额收入）
        /// </summary>
        public enum userInfoStatus
        {
            金额收入 = 0
        }

        /// <summary>
        /// 账户变动(State)：1 为账户减少（汇款用于支付订单）
        /// </summary>
        public enum userAccountStatus
        {
            账户减少 = 1
        }
    }
}
