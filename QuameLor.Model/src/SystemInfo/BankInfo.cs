/*
 * Holds one bank with its name, logo, date added, admin id and sort order.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 银行信息
    /// </summary>
    public class BankInfo
    {
        public int ID { get; set; }
        public string BankName { get; set; }
        public string BankLogo { get; set; }
        public DateTime AddDate { get; set; }
        public string AdminId { get; set; }
        public int Sort { get; set; }
        /// <summary>
        /// State is nullable, so a bank may be stored with no state set.
        /// </summary>
        public int? State { get; set; }
    }
}
