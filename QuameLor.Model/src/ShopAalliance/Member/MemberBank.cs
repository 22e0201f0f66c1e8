/*
 * Holds one affiliate member's bank details keyed by UId: UBankType, an integer UPaymentBank code,
 * UCollectionBank, UBankNumber and UBankName.
 */
using System;

namespace QuameLor.Model.ShopAalliance.Member
{
    /// <summary>
    /// 联盟会员银行信息
    /// </summary>
    public class MemberBank
    {
        public int UId { get; set; }
        public string UBankType { get; set; }
        public int UPaymentBank { get; set; }
        public string UCollectionBank { get; set; }
        public string UBankNumber { get; set; }
        public string UBankName { get; set; }
    }
}
