/*
 * Holds one bank account entry: name, account and number text, diagram and icon paths, publisher
 * fields and an order number.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 银行帐户
    /// </summary>
    public class BankAccount
    {
        public int Bank_id { get; set; }
        public string Bank_name { get; set; }
        public string Bank_bankac { get; set; }
        public string Bank_account { get; set; }
        public string Bank_number { get; set; }
        public string Bank_diagram { get; set; }
        public string Bank_icon { get; set; }
        /// <summary>
        /// Bank_putout, Bank_putoutid and Bank_putouttypeid are stored as ints beside the
        /// Bank_putoutname string.
        /// </summary>
        public int Bank_putout { get; set; }
        public int Bank_putoutid { get; set; }
        public int Bank_putouttypeid { get; set; }
        public int Bank_ordernum { get; set; }
        public string Bank_putoutname { get; set; }
    }
}
