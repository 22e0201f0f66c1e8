/*
 * Holds one IP restriction for a questionnaire, tied to it only by the int Questid.
 */
using System;

namespace QuameLor.Model.Accessories
{
    /// <summary>
    /// 调查问卷IP限制
    /// </summary>
    public class QuestionnaireIp
    {
        public int Ip_id { get; set; }
        public int Questid { get; set; }
        /// <summary>
        /// Ipstart and Ipend are strings, so this type does not parse them or check their order.
        /// </summary>
        public string Ipstart { get; set; }
        public string Ipend { get; set; }
        public string Iplx { get; set; }
    }
}
