/*
 * Holds only an integer Rate for an affiliate member account.
 */
using System;

namespace QuameLor.Model.ShopAalliance.Member
{
    /// <summary>
    /// 联盟会员帐户
    /// </summary>
    public class MemberAccount
    {
        public int Rate { get; set; }
    }
}
