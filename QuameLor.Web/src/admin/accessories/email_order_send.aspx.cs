/*
 * Sends an email built from a stored template to one address whenever the page loads. It loads a
 * template through the BLL by a fixed ID. If its State is 0, it alerts the user and goes back
 * without sending. Otherwise it mails the template content to the address in the q_email query
 * string via MailHelper.GmailSend, then alerts success or failure and goes back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
using QuameLor.BLL;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.SystemInfo;
using System.Net.Mail;
using QuameLor.Web.UI;
using EmailTemplate = QuameLor.BLL.SystemInfo.EmailTemplate;

namespace QuameLor.Web.admin.accessories
{
    public partial class email_order_send : System.Web.UI.Page
    {
        EmailTemplate ebll = new EmailTemplate();
        QuameLor.Model.SystemInfo.EmailTemplate emodel = new QuameLor.Model.SystemInfo.EmailTemplate();
        protected void Page_Load(object sender, EventArgs e)
        {

            MailHelper mail = new MailHelper();

    

         
            emodel = ebll.GetModelByID(5);
      
            // A State of 0 marks the template as switched off, so nothing is sent and the user is
            // sent back.
            if (emodel.State == 0)
            {
                Script.AlertAndGoBack("邮件模板未开启！");
            }
            else
            {
                if (mail.GmailSend("特惠订阅", emodel.EmailContent, PageRequest.GetQueryString("q_email"), "网站"))
                {
                    Script.AlertAndGoBack("发送成功！");
                }
                else
                {
                    Script.AlertAndGoBack("发送失败！");
                }
            }

           
           
        
        }
    }
}
