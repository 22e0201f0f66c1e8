/*
 * Holds one email template record as plain settable properties: an int ID and State, and strings
 * for name, path, remark and content.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 邮件模板
    /// </summary>
    public class EmailTemplate
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string Remark { get; set; }
        public int State { get; set; }
        public string EmailContent { get; set; }
    }
}
