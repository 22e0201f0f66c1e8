/*
 * Renders the password-recovery email step through the template engine. It points the static
 * TplView.TplDirectory at sp.DummyPaht plus the site template path, then loads product-class data.
 * From that data it works out the class named by q_proId and its chain of ancestor classes for the
 * header. It copies every session value into the view and then displays the page that the
 * "me_getpwd2" mould entry points to. Everything runs in Page_Load, and the directory must be set
 * before Display.
 */
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;
using System.Web;
using YZS.ViewEngine;
using System.Collections.Generic;
using System.Linq;
using System;

namespace QuameLor.Web.membercenter
{


    #pragma warning disable 1591

    /// <summary>
    /// Renders the email step of password recovery through the "me_getpwd2" template. There is no
    /// IsPostBack check, so it renders on every request.
    /// </summary>
    public class GetPwdStep2_Email : System.Web.UI.Page {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected void Page_Load(object sender, EventArgs e) {
            TplView view = new TplView();
            string dummyPaht = sp.DummyPaht;
            string webPath = sp.WebSiteTemplatePath;
            // Any trailing slashes or backslashes are trimmed and exactly one "/" is added back,
            // so "tpl/" and "tpl\\" both end as "tpl/".
            TplView.TplDirectory = dummyPaht + webPath.TrimEnd('/','\\') + "/";
            QuameLor.TemplateAction.Data.Product templateAction = new QuameLor.TemplateAction.Data.Product();
            templateAction.ProductClassListData_Get();
            view.Assign("Product", templateAction);
            templateAction.ProductClassListData_Get();


            // The requested class is looked up under the key "id_" + proId. When that key is
            // absent, an empty Productclass is used and proId takes that object's ID.
            int proId = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");
            Dictionary<string, QuameLor.Model.Product.Productclass> currentDatas = templateAction.ProductClassListData;
            Dictionary<string, List<QuameLor.Model.Product.Productclass>> currentDatas2 = templateAction.ProductClassListDatas;

            //取得当前所在的栏目
            QuameLor.Model.Product.Productclass tempcmodel = currentDatas.Keys.Contains("id_" + proId) ? currentDatas["id_" + proId] : new QuameLor.Model.Product.Productclass();
            proId = tempcmodel.ID;
            view.Assign("QueryProductClass", tempcmodel);
            
            view.Assign("sp", sp);
            view.Assign("Head_ProductClass_Path", dummyPaht + "product/productclass.aspx");
            string _productClassLevel = "1";
            foreach (var item in currentDatas)
            {
                view.Assign("Head_ProductClass_" + item.Key, item.Value);
                // The level key defaults to "1" and becomes the key of the last entry whose ID
                // matches the current class. Later matches overwrite earlier ones.
                if (item.Value.ID == tempcmodel.ID) { _productClassLevel = item.Key; }
            }
            view.Assign("QueryProductClass_level", _productClassLevel);
            //取得当前所属路径
            List<string> listNum = _productClassLevel.Split('_').ToList();
            List<QuameLor.Model.Product.Productclass> queryProductClasses = new List<QuameLor.Model.Product.Productclass>();
            // Builds the breadcrumb by dropping one "_" segment at a time. For example, "1_2_3"
            // looks up "1_2_3", then "1_2", then "1". Every prefix must exist as a key, or the
            // dictionary indexer throws KeyNotFoundException.
            while (listNum.Count > 0)
            {
                queryProductClasses.Add(currentDatas[string.Join("_", listNum.ToArray())]);
                listNum.RemoveAt(listNum.Count - 1);
            }
            // The entries were collected leaf first, so they are reversed to put the top-level
            // class first.
            queryProductClasses.Reverse();
            view.Assign("QueryProductClasses", queryProductClasses);
            foreach (var item in currentDatas2)
            {
                view.Assign("Head_ProductClasses_" + item.Key, item.Value);
            }

            //开始载入全局参数。
            foreach (var item in templateAction.ProductPropertyListDatas)
            {
                view.Assign("Head_ProductProperty_" + item.Key, item.Value);
            }

            // Session values are exposed to the template under their own key names. The key and
            // the value are read by the same index.
            for (int i = 0; i < Session.Keys.Count; i++)
            {               
                view.Assign(Session.Keys[i], Session[i]);                
            }

            view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
            view.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("me_getpwd2").WebPagePath, false, true);
        }

        int uid = 0;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
}


}
