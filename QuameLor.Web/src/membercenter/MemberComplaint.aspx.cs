/*
 * Lets a signed-in member file a complaint or suggestion, or shows the form for one. Every request
 * reads the member id from MemberInfo. A post with trimmed content of 1 to 1999 characters becomes
 * a Message record saved through the Message BLL, followed by an alert and a redirect back to the
 * current URL. A post whose "complaint" field is present but empty or too long gets a failure
 * alert instead. Without the field, the page loads the member's account, color, info, rank and
 * style models and the product class data, assigns them to a TplView and renders the
 * "me_complaint" template.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using System.Collections.Generic;

namespace QuameLor.Web.membercenter
{
    public class MemberComplaint : System.Web.UI.Page
    {
        int uid = 0;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
            // The content is trimmed first, so whitespace-only input counts as empty and falls
            // through to the failure-alert or render branches.
            string content = PageRequest.GetFormString("complaint").Trim();
            if (!String.IsNullOrEmpty(content) && content.Length<2000)
            {
                QuameLor.Model.Member.Message mode = new QuameLor.Model.Member.Message();
                mode.AdminId = string.Empty;
                mode.Content = content;
                mode.IsRead = 0;
                mode.SendTime = DateTime.Now;
                mode.State = 1;
                mode.UID = uid;
                mode.UserId = QuameLor.Web.UI.MemberInfo.GetMemeberName();
                // The title carries the sender's name and id, e.g. member name "user1" with uid 42
                // gives the prefix followed by " - user1 (42)".
                mode.Title = "投诉/建议 - " + mode.UserId + " ("+uid+")";
                // Add returning a positive value counts as success; both outcomes redirect to the
                // same URL, with different alert texts.
                if (new QuameLor.BLL.Member.Message().Add(mode) > 0)
                    Common.WebPage.Script.AlertAndRedirect("提交成功，请等待我们的回复！",  Request.Url.ToString());
                else
                    Common.WebPage.Script.AlertAndRedirect("提交失败，请稍候再试（原因：服务器忙）！",  Request.Url.ToString());
                   
            }
            else if (Request.Form["complaint"] != null )                                
                Common.WebPage.Script.AlertAndRedirect("提交失败，请修改后再试（注意：提交的内容在1000个字之内）！", Request.Url.ToString()); 
            else
            {
            // This branch runs only when no "complaint" field was posted, i.e. the plain form
            // view.
            QuameLor.BLL.Member.MemberAccount mab = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor mcb = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo mib = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank mrb = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle msb = new QuameLor.BLL.Member.MemberStyle();
            QuameLor.Model.Member.MemberAccount model = mab.GetModel(uid);
            QuameLor.Model.Member.MemberColor models = mcb.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo modeli = mib.GetModel(uid);
            // A missing account falls back to rank id 0 instead of reading UserGroup.
            QuameLor.Model.Member.MemberRank modelr = mrb.GetModel(model == null ? 0 : Convert.ToInt32(model.UserGroup));
            QuameLor.Model.Member.MemberStyle modelst = msb.GetModelByID(uid);

            QuameLor.TemplateAction.Data.Product modelp = new QuameLor.TemplateAction.Data.Product();
            string dp = sp.DummyPaht; string dp2 = sp.WebSiteTemplatePath;

            YZS.ViewEngine.TplView v = new YZS.ViewEngine.TplView();
            // TplDirectory is set on the type, not the instance, so it applies to every TplView.
            // TrimEnd keeps exactly one separator: "/" plus "tpl/default//" gives "/tpl/default/".
            YZS.ViewEngine.TplView.TplDirectory = dp + dp2.TrimEnd('/', '\\') + "/";

            modelp.ProductClassListData_Get();
            v.Assign("Product", modelp);

            modelp.ProductClassListData_Get();
            int proId = PageRequest.GetInt("q_proId");
            var dict = modelp.ProductClassListData;
            var dictList = modelp.ProductClassListDatas;
            var queryproductclass = dict.Keys.Contains("id_" + proId) ? dict["id_" + proId] : new QuameLor.Model.Product.Productclass();
            proId = queryproductclass.ID;
            v.Assign("QueryProductClass", queryproductclass);
            v.Assign("sp", sp);
            v.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            // The level defaults to "1"; after the loop it holds the key of the last dictionary
            // entry whose class ID matches the queried class.
            var level = "1";
            foreach (var item in dict)
            {
                v.Assign(("Head_ProductClass_" + item.Key), item.Value);
                if (item.Value.ID == queryproductclass.ID)
                    level = item.Key;
            }
            v.Assign(("QueryProductClass_level"), level);
            // The level key is walked up to its ancestors: "1_3_7" looks up "1_3_7", then "1_3",
            // then "1", and the list is reversed so it runs root first.
            var levelList = level.Split('_').ToList();
            List<QuameLor.Model.Product.Productclass> list = new List<QuameLor.Model.Product.Productclass>();
            while (levelList.Count > 0)
            {
                list.Add(dict[string.Join("_", levelList.ToArray())]);
                levelList.RemoveAt(levelList.Count - 1);
            }
            list.Reverse();
            v.Assign("QueryProductClasses", list);

            foreach (var item in dictList)
                v.Assign(("Head_ProductClasses_" + item.Key), item.Value);

            foreach (var item in modelp.ProductPropertyListDatas)
                v.Assign(("Head_ProductProperty_" + item.Key), item.Value);
            // Every session value is exposed to the template under its own session key.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                v.Assign(Session.Keys[i], Session[i]);
            }
            v.Assign("MemberAccount", model);
            v.Assign("MemberColor", models);
            v.Assign("MemberInfo", modeli);
            v.Assign("MemberRank", modelr);
            v.Assign("MemberStyle", modelst);
            v.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                    
            var mould = new QuameLor.BLL.SystemInfo.MouldInfo();
            v.Display(mould.GetModelName("me_complaint").WebPagePath, false, true);     
            }
        }
    }
}
