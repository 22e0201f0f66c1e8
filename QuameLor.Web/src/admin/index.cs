/*
 * Serves the admin back office: it builds a template view under the site's admin theme folder,
 * sends the request to the installer unless the site counts as installed, and then branches on
 * whether AdministrorManager holds a logged-in admin. With no admin it shows the login template; a
 * posted login runs CheckForm, then AdminLogin, and writes a login-log record. With an admin it
 * handles the act query value or shows the home template. CheckForm and AdminLogin report failures
 * through the shared message field, which Page_Load passes to the template as an alert.
 */
using System;
using System.Web;
using System.IO;
using System.Security.Principal;
using QuameLor.Common.Common;
using QuameLor.BLL.Admin;
using QuameLor.Common.WebPage;
using QuameLor.Model.Admin;
using QuameLor.Web.UI;
using YZS.ViewEngine;
using QuameLor.Common;


/// <summary>
/// 后台管理
/// </summary>
namespace QuameLor.Web.Admin
{
    public class index : System.Web.UI.Page
    {
       

        private string message = "";
        /// <summary>
        /// Read once when the page object is built, so a login or logout during this request does
        /// not change it; Page_Load picks the login or home branch from this value.
        /// </summary>
        private AdminInfo admin = AdministrorManager.Get();

        /// <summary>
        /// 站点配置
        /// </summary>
        private SysParameter sp = new SysParameter();

        protected void Page_Load(object sender, EventArgs e)
        {
            //模板输出
            TplView view = new TplView();
            // TplDirectory is set through the type name, so it is a static setting shared by every
            // TplView instance, not only this view.
            TplView.TplDirectory = sp.DummyPaht+"App_Themes/admin/";
            view.Assign("sp",sp);
            //安装锁定文件
           bool install = !(sp == null);
            // install is true whenever sp is non-null. The lock file under ~/data is read only
            // when sp is null, and it counts as installed only if its trimmed text equals the
            // encrypted form of u.
            if (!install)
            {
                string u = "mx";
                string path = "~/data/install.lock";
                //读取安装识别文件
                using (StreamReader sr = new StreamReader(Server.MapPath(path)))
                {
                    string install_check = sr.ReadToEnd();

                    if (install_check.Trim() == DEncryptHelper.Encrypt(u, 1)) install = true;
                }
            }
            // With endResponse true the request stops here, so nothing below runs for a site that
            // is not installed.
            if (!install) Response.Redirect("../install/", true);


            if (this.admin == null)
            {
                //登录操作
                if (Request.Form["txtUserLoginName"] != null && Request.Form["txtUserLoginPwd"] != null && Session["CheckCode"] != null)
                {
                    QuameLor.BLL.Admin.AdminLoginLog adminLoginLog = new QuameLor.BLL.Admin.AdminLoginLog();
                    QuameLor.Model.Admin.AdminLoginLog adminLoginLogInfo = new QuameLor.Model.Admin.AdminLoginLog();

                    // CheckForm removes the session check code, so every submission needs a fresh
                    // code for the next attempt.
                    if (!CheckForm())
                    {
                        view.Assign("message", Script.getAlert("温馨提示:" + message));
                    }
                    else
                    {
                        string adminName = Request.Form["txtUserLoginName"].Trim();
                        string adminPwd = Request.Form["txtUserLoginPwd"].Trim();
                        // AdminLogin compares this encrypted string, ignoring case, with the
                        // PassWord of the record found by name.
                        adminPwd = DEncryptHelper.Encrypt(adminPwd, 1);
                        bool result = false;
                        QuameLor.BLL.Admin.Administrators adminBll = new QuameLor.BLL.Admin.Administrators();
                        result = AdminLogin(adminName, adminPwd);
                        if (!result)
                        {
                            view.Assign("message", Script.getAlert("温馨提示:" + message));
                        }
                        // Runs on success and failure alike, so the note holds whichever message
                        // AdminLogin set. The password is logged as empty, and the login and
                        // logout times are both the current time.
                        adminLoginLogInfo.OperateNote = message;
                        adminBll = null;

                        adminLoginLogInfo.HostComputerName = Request.UserHostName;
                        adminLoginLogInfo.LoginInTime = DateTime.Now;
                        adminLoginLogInfo.LoginIp = Request.UserHostAddress;
                        adminLoginLogInfo.LoginOutTime =new Nullable<DateTime>( DateTime.Now);
                        adminLoginLogInfo.PassWord = string.Empty;
                        adminLoginLogInfo.AdminName = adminName;
                        adminLoginLog.Add(adminLoginLogInfo);
                        adminLoginLogInfo = null;
                        adminLoginLog = null;
                        // Reloads the admin page, where the field initializer now finds the admin
                        // just stored. On failure the login template is shown with the alert
                        // instead.
                        if (result) Response.Redirect("../admin");
                    }
                }
                //显示登录页面
                view.Display("登陆.html", false, true);


            }
            else
            {
                //安全退出
                if (Request.QueryString["act"] != null)
                {
                    // Every act value leads to the redirect below; only "logout", with case and
                    // surrounding spaces ignored, clears the stored admin first.
                    string act = Request.QueryString["act"].Trim().ToLower();
                    switch (act)
                    {
                        case "logout":
                            AdministrorManager.Set(null);
                            break;
                    }
                    Response.Redirect("../admin");
                }
                //后台首页
                Session.Remove("CheckCode");
                view.Assign("AdminInfo", admin);
                view.Display("首页.html", false, true);
            }
        }

        /// <summary>
        /// Checks run in order: the name exists, the password matches, State is not 0, and the
        /// management window is valid. The first check that fails sets message and returns false.
        /// On success it stores an AdminInfo whose power type is "all" when Power is 0 and empty
        /// otherwise.
        /// </summary>
        public bool AdminLogin(string adminName, string adminPwd)
        {
            QuameLor.BLL.Admin.Administrators adminBll = new QuameLor.BLL.Admin.Administrators();
            QuameLor.Model.Admin.Administrators model = adminBll.GetModelByAdminName(adminName);
            if (model == null)
            {
                message = "用户名错误!";
                return false;
            }

            else if (!model.PassWord.ToLower().Equals(adminPwd.ToLower()))
            {
                message = "密码错误!";
                model = null;
                return false;
            }
            else if (model.State.Equals(0))
            {
                message = "您输入的账户已被冻结!";
                model = null;
                return false;
            }
            else if (model.ManageEndTime < DateTime.Now || (model.ManageBeginTime > model.ManageEndTime))
            {
                message = "你的帐户已经过期!";
                model = null;
                return false;
            }
            else
            {
                //设置权限
                AdminInfo adminInfo = new AdminInfo();
                if (model.Power.Equals(0))
                {
                    adminInfo.AdminPowerType = "all";
                }
                else
                {
                    adminInfo.AdminPowerType = "";
                }
                adminInfo.AdminId = model.AdminId;
                adminInfo.AdminName = model.Name;

                //设置登陆标识
                AdministrorManager.Set(adminInfo);
                adminInfo = null;
                message = "登陆成功!";
                return true;
            }
        }

        /// <summary>
        /// 效验表单数据
        /// </summary>
        /// <returns></returns>
        private bool CheckForm()
        {
            //效验Cookies（验证码保存在 Session 中，每次提交后作废）
            string checkCode = Convert.ToString(Session["CheckCode"]);
            // Removed right after reading, so each code can be checked only once, whatever the
            // outcome.
            Session.Remove("CheckCode");
            // Convert.ToString turns a missing session value into an empty string, so this branch
            // covers both an absent code and an empty one.
            if (checkCode == string.Empty)
            {
                message = "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能使用本系统。";
                return false;
            }
            //效验验证码
            else if (!checkCode.ToUpper().Equals(Request.Form["txtCheckCode"].Trim().ToUpper()))
            {
                // Both sides are upper-cased before comparing, so "ab3x" matches "AB3X".
                message = "验证码错误";
                return false;
            }

            //效验表单
            string adminName = Request.Form["txtUserLoginName"].Trim();
            string adminPwd = Request.Form["txtUserLoginPwd"].Trim();
            // An empty name or password returns false without setting message, so the alert
            // Page_Load shows carries no reason text.
            if (adminName.Equals("") || adminPwd.Equals(""))
            {
                return false;
            }
            else
                return true;
        }

    }
}
