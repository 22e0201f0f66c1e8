/*
 * On a first, non-postback request, this page stores the visitor's origin in a "comeUrl" cookie.
 * It then fills a template view with product class data, site parameters, every session value and
 * a data context, and displays the page that MouldInfo registers under "Reg". Postbacks render
 * nothing from this handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.SystemInfo;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using QuameLor.Web.UI;
using System.Data.SqlClient;
using QuameLor.TemplateAction.Data;
namespace QuameLor.Web
{
    public partial class UserLogin : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)

            {

                #region 增加登陆来路验证

                QuameLor.Web.UI.SysParameter sysModel = new QuameLor.Web.UI.SysParameter();
                HttpContext.Current.Response.Cookies.Remove("comeUrl");
                // The cookie is scoped to the host the request was addressed to, taken from the
                // HTTP_HOST server variable.
                HttpContext.Current.Response.Cookies["comeUrl"].Domain = HttpContext.Current.Request.ServerVariables["HTTP_HOST"];
                // Without a referrer the cookie falls back to the site root address SiteHttp, so
                // it always holds some URL to return to.
                HttpContext.Current.Response.Cookies["comeUrl"].Value = ((Request.UrlReferrer == null) ? sysModel.SiteHttp : Request.UrlReferrer.ToString());

                #endregion





                YZS.ViewEngine.TplView Sttpl = new YZS.ViewEngine.TplView();

                // Trailing slashes and backslashes are stripped before exactly one "/" is
                // appended, so "tpl/" and "tpl\\" both become "tpl/" after DummyPaht.
                YZS.ViewEngine.TplView.TplDirectory = sysModel.DummyPaht + sysModel.WebSiteTemplatePath.TrimEnd(new char[2] { '/', '\\' }) + "/";


                QuameLor.TemplateAction.Data.Product PRODUCT = new QuameLor.TemplateAction.Data.Product();

                PRODUCT.ProductClassListData_Get();
                Sttpl.Assign("Product", PRODUCT);

                PRODUCT.ProductClassListData_Get();

                int proId = PageRequest.GetInt("q_proId");

                Dictionary<string, QuameLor.Model.Product.Productclass> classData = PRODUCT.ProductClassListData;
                Dictionary<string, List<QuameLor.Model.Product.Productclass>> classDatas = PRODUCT.ProductClassListDatas;

                // For q_proId=5 the key is "id_5". When that key is missing, the first class of
                // the "level1" list is used instead, so that list must exist and hold at least one
                // entry or this line throws.
                Sttpl.Assign("QueryProductClass", (classData.Keys.Contains("id_" + proId)) ? classData["id_" + proId] : classDatas["level1"][0]);

                Sttpl.Assign("sp", sysModel);
                Sttpl.Assign("Head_ProductClass_Path", sysModel.SiteHttp + "/product/productclass.aspx");
                // Each entry is exposed under a prefixed name, for example key "id_5" becomes
                // template variable "Head_ProductClass_id_5".
                foreach (var item in classData)
                    Sttpl.Assign("Head_ProductClass_" + item.Key, item.Value);
                foreach (var item in classDatas)
                    Sttpl.Assign("Head_ProductClasses_" + item.Key, item.Value);
                foreach (var item in PRODUCT.ProductPropertyListDatas)
                    Sttpl.Assign("Head_ProductProperty_" + item.Key, item.Value);


                // Every session entry is copied into the template by index under its own session
                // key, so templates can read login state directly.
                for (int i = 0; i < Session.Keys.Count; i++)
                {
                    Sttpl.Assign(Session.Keys[i], Session[i]);

                }

                Sttpl.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());


                QuameLor.BLL.SystemInfo.MouldInfo mouldInfo = new QuameLor.BLL.SystemInfo.MouldInfo();

                Sttpl.Display(mouldInfo.GetModelName("Reg").WebPagePath, false, true);

            }
        }
    }
}
