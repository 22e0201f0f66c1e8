/*
 * Subscribes a posted email address to the email list. The address must match the pattern and must
 * not already exist according to EmailOrder.Exists. It is then added with the current time and
 * state 0, and an alert reports each outcome.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace QuameLor.Web.filehandle {
		public class emailorder : System.Web.UI.Page {

				protected void Page_Load(object sender, EventArgs e) {
						if (!Page.IsPostBack) {
								string Email = Common.WebPage.PageRequest.GetFormString("txtEmail");//得到邮件地址。
								// The pattern requires word characters, optionally joined by
								// single hyphens or dots, then @, then alphanumeric labels
								// separated by dots or hyphens and ending in a dot label; a name
								// with two dots in a row, or a domain with no dot, fails.
								System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\w+((-\w+)|(\.\w+))*\@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*\.[A-Za-z0-9]+$", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
								System.Text.RegularExpressions.Match m = regex.Match(Email);
								if (!m.Success) {
										Common.WebPage.Script.AlertAndGoBack("您的邮箱地址格式不符合规则！");
								}
								else {
										QuameLor.BLL.Accessories.EmailOrder order = new QuameLor.BLL.Accessories.EmailOrder();
										//插入邮件订阅表中
										
										if (order.Exists(Email) == false) {
												QuameLor.Model.Accessories.EmailOrder model = new QuameLor.Model.Accessories.EmailOrder();
												model.email = Email;
												model.createdate = DateTime.Now;
												model.state = 0;
												// A return value from Add above zero is taken as
												// success; zero or less shows the failure alert.
												if (order.Add(model) > 0) {
														Common.WebPage.Script.AlertAndGoBack("您已订阅成功，感谢您！我们将定期发送Email至您的邮箱(" + Email + ")，请您及时查收。");
												}
												else {
														Common.WebPage.Script.AlertAndGoBack("订阅失败，请重新订阅！");
												}
										}
										else {
												Common.WebPage.Script.AlertAndGoBack("您已成功订阅过Email！请不要重复订阅，谢谢。");
										}
								}
						}
				}
		}
}
