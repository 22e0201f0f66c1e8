/*
 * Holds one magazine request with its delivery address and contact numbers.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 杂志索取
    /// </summary>
    public class Magazine
    {
        public int ID { get; set; }
        public string ReciveName { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Borough { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Zip, Phone and Mobile are strings, so leading zeros and separators are kept as given.
        /// </summary>
        public string Zip { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// CreateDate is non-nullable and reads DateTime.MinValue until set.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public int State { get; set; }
        /// <summary>
        /// Replace1 and Replace2 are plain strings with no checks in this type.
        /// </summary>
        public string Replace1 { get; set; }
        public string Replace2 { get; set; }
    }
}
