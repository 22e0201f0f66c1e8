/*
 * Holds a member's profile, tied to the account by UID: personal details, address, contacts,
 * hobbies, work and preferences. Every property is a plain get/set with no validation, so unset
 * strings are null, ints are 0 and Birthday is DateTime.MinValue. Most values, including measures
 * and income, are strings, so nothing here checks their format or range.
 */
using System;

namespace QuameLor.Model.Member
{
    /// <summary>
    /// 会员资料
    /// </summary>
    public class MemberInfo
    {
        /// <summary>会员ID(MemberAccount.UID)</summary>
        public int UID { get; set; }
        /// <summary>
        /// PrivacySettings is a single int; this type attaches no meaning to its values.
        /// </summary>
        public int PrivacySettings { get; set; }
        public string TrueName { get; set; }
        public string Title { get; set; }
        public string Photo { get; set; }
        /// <summary>
        /// Birthday is non-nullable, so an unknown birthday cannot be null and reads as
        /// DateTime.MinValue unless set.
        /// </summary>
        public DateTime Birthday { get; set; }
        public string PapersType { get; set; }
        public string PapersNumber { get; set; }
        public string Origin { get; set; }
        public string Nation { get; set; }
        /// <summary>
        /// Sex is an int with no range check, while the similar Marriage is a string.
        /// </summary>
        public int Sex { get; set; }
        public string Marriage { get; set; }
        public string Education { get; set; }
        public string GraduateSchool { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Borough { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// The phone and fax numbers are strings, so leading zeros and separators are kept as
        /// entered.
        /// </summary>
        public string OfficePhone { get; set; }
        public string HomePhone { get; set; }
        public string MobilePhone { get; set; }
        public string HandPhone { get; set; }
        public string Fax { get; set; }
        public string PersonWebSite { get; set; }
        public string QQ { get; set; }
        public string MSN { get; set; }
        public string ICQ { get; set; }
        public string UC { get; set; }
        public string LifeHobbies { get; set; }
        public string CultureHobbies { get; set; }
        public string Entertainment { get; set; }
        public string SportsHobbies { get; set; }
        public string OtherHobbies { get; set; }
        public string IncName { get; set; }
        public string Department { get; set; }
        public string Positions { get; set; }
        public string WorkRange { get; set; }
        public string IncAddress { get; set; }
        /// <summary>
        /// MonthlyInCome and InCome are separate strings, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        public string MonthlyInCome { get; set; }
        public string AddressType { get; set; }
        /// <summary>
        /// Height and Weight are strings, so no unit or numeric range is enforced.
        /// </summary>
        public string Height { get; set; }
        public string Weight { get; set; }
        public string Carer { get; set; }
        public string Industry { get; set; }
        public string InCome { get; set; }
        /// <summary>
        /// ShoesSize is a string, so values such as half sizes are kept exactly as entered.
        /// </summary>
        public string ShoesSize { get; set; }
        /// <summary>
        /// ColorList and StyleList each hold one string; this type imposes no list structure on
        /// them.
        /// </summary>
        public string ColorList { get; set; }
        public string StyleList { get; set; }
        public string FaverBrand { get; set; }
        public string IntroducSelf { get; set; }
    }
}
