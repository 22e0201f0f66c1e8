/*
 * Sends one UTF-8 HTML message through the SMTP server named in appSettings and reports the
 * outcome as a bool instead of throwing.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace QuameLor.Common.WebPage
{
    /// <summary>
    /// 发送邮件。SMTP 服务器取自 Web.config 的 appSettings：
    /// SmtpServer、SmtpPort、SmtpUser、SmtpPassword、SmtpFrom、SmtpSsl
    /// </summary>
    public class MailHelper
    {
        /// <summary>
        /// 发送 HTML 邮件
        /// </summary>
        /// <param name="subject">标题</param>
        /// <param name="body">内容（HTML）</param>
        /// <param name="toAddress">收件人地址</param>
        /// <param name="displayName">发件人显示名称</param>
        /// <returns>是否发送成功</returns>
        public bool GmailSend(string subject, string body, string toAddress, string displayName)
        {
            try
            {
                string user = ConfigurationManager.AppSettings["SmtpUser"];
                MailMessage message = new MailMessage();
                // The address always comes from SmtpFrom; displayName only sets the shown name.
                message.From = new MailAddress(ConfigurationManager.AppSettings["SmtpFrom"], displayName, Encoding.UTF8);
                message.To.Add(toAddress);
                message.Subject = subject;
                message.SubjectEncoding = Encoding.UTF8;
                message.Body = body;
                message.BodyEncoding = Encoding.UTF8;
                message.IsBodyHtml = true;

                // A missing or non-numeric SmtpPort makes int.Parse throw, which the catch turns
                // into false.
                SmtpClient client = new SmtpClient(ConfigurationManager.AppSettings["SmtpServer"], int.Parse(ConfigurationManager.AppSettings["SmtpPort"]));
                // Only the exact lower-case text true enables SSL; True or 1 leaves it off.
                client.EnableSsl = ConfigurationManager.AppSettings["SmtpSsl"] == "true";
                // An empty or missing SmtpUser sends without credentials.
                if (!string.IsNullOrEmpty(user))
                {
                    client.Credentials = new NetworkCredential(user, ConfigurationManager.AppSettings["SmtpPassword"]);
                }
                client.Send(message);
                message.Dispose();
                return true;
            }
            catch
            {
                // Every failure, such as an invalid toAddress or an SMTP error, returns false and
                // the exception is discarded.
                return false;
            }
        }
    }
}
