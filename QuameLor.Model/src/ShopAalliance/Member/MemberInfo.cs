/*
 * Holds one affiliate member's profile keyed by UId: name and contact details, address and
 * postcode, an ID number, the member's UNet site fields, an introduction and notes.
 */
using System;

namespace QuameLor.Model.ShopAalliance.Member
{
    /// <summary>
    /// 联盟会员资料
    /// </summary>
    public class MemberInfo
    {
        public int UId { get; set; }
        public string UserName { get; set; }
        public string UPhone { get; set; }
        public string UMobile { get; set; }
        public string UFax { get; set; }
        public string UQQ { get; set; }
        public string UMSN { get; set; }
        public string UAddress { get; set; }
        public string UPostcode { get; set; }
        /// <summary>
        /// UIdNumber and the contact fields are free strings, and nothing here checks their format.
        /// </summary>
        public string UIdNumber { get; set; }
        public string UNetAddress { get; set; }
        public string UNetName { get; set; }
        public string UNetCategories { get; set; }
        public string UNetBelong { get; set; }
        public string UNetBelongUnitsName { get; set; }
        public string UIntroduction { get; set; }
        public string UNotes { get; set; }
    }
}
