/*
 * Carries the mail account id, password and SMTP server address as three plain string properties.
 */
using System;

namespace QuameLor.Model.SystemInfo
{
    /// <summary>
    /// 邮件服务器设置
    /// </summary>
    public class MailSetting
    {
        public string MailId { get; set; }
        public string MailPassword { get; set; }
        public string SmtpServerIP { get; set; }
    }
}
