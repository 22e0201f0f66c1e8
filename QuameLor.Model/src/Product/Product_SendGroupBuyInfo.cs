/*
 * Holds one group buy started by a member: the product, count and deposit, address, title,
 * synopsis, content and images, state, creation time and IP, the activity period and QQ, two
 * sign-up counts, and the starter's phone, ID card and name.
 */
using System;

namespace QuameLor.Model.Product
{
    /// <summary>
    /// 发起团购信息
    /// </summary>
    public class Product_SendGroupBuyInfo
    {
        public int ID { get; set; }
        public int UID { get; set; }
        public int ProductID { get; set; }
        public int BuyCount { get; set; }
        public decimal Deposit { get; set; }
        public string Address { get; set; }
        public string Title { get; set; }
        public string Synopsis { get; set; }
        public string Content { get; set; }
        public string Images { get; set; }
        public int State { get; set; }
        public DateTime CreateTime { get; set; }
        public string CreateIP { get; set; }
        /// <summary>
        /// ActivityStartTime and ActivityEndTime are independent of CreateTime, and nothing here
        /// orders the three.
        /// </summary>
        public DateTime ActivityStartTime { get; set; }
        public DateTime ActivityEndTime { get; set; }
        public string ActivityQQ { get; set; }
        /// <summary>
        /// SignupNumber and WithSignUpNumber are two separately stored counts.
        /// </summary>
        public int SignupNumber { get; set; }
        public int WithSignUpNumber { get; set; }
        public string Tel { get; set; }
        public string IDCard { get; set; }
        public string Name { get; set; }
    }
}
