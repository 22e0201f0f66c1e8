/*
 * Holds one delivery address saved by a member: contact numbers, province, city and borough,
 * street address, postcode, email and an integer status.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员收货地址
    /// </summary>
    public class ReceAddress
    {
        public int ID { get; set; }
        /// <summary>
        /// The owner is stored twice, as the numeric UID and as the string UserId, and nothing here
        /// keeps the two in step.
        /// </summary>
        public int UID { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Borough { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public int Stat { get; set; }
    }
}
