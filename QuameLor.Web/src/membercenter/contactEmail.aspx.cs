/*
 * Renders the member-center email page through the YZS TplView engine. It loads the current
 * member's account, color, info, rank and style records, builds the product-class navigation data
 * shared with the other storefront pages, and copies every session value into the template. It
 * then displays the template that MouldInfo registers under "me_email". Nothing is written back,
 * and every Assign call happens before Display.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Member;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using System.Linq;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.SystemInfo;
using YZS.ViewEngine;

namespace QuameLor.Web.membercenter
{
    public class ContactEmail : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the member id read at the start of Page_Load; every member lookup below is keyed
        /// on it.
        /// </summary>
        int uid = 0;

        SysParameter sp = new SysParameter();

        protected void Page_Load(object sender, EventArgs e)
        {
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();



            MemberAccount MemberAccount = new MemberAccount();
            MemberColor MemberColor = new MemberColor();
            QuameLor.BLL.Member.MemberInfo MemberInfo = new QuameLor.BLL.Member.MemberInfo();
            MemberRank MemberRank = new MemberRank();
            MemberStyle MemberStyle = new MemberStyle();


            QuameLor.Model.Member.MemberAccount ModelMemberAccount = MemberAccount.GetModel(uid);
            QuameLor.Model.Member.MemberColor ModelMemberColor = MemberColor.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo ModelMemberInfo = MemberInfo.GetModel(uid);
            // The rank is looked up by the account's UserGroup. When no account exists it falls
            // back to group 0 rather than dereferencing null.
            QuameLor.Model.Member.MemberRank ModelMemberRank = MemberRank.GetModel(ModelMemberAccount == null ? 0 : Convert.ToInt32(ModelMemberAccount.UserGroup));
            QuameLor.Model.Member.MemberStyle ModelMemberStyle = MemberStyle.GetModelByID(uid);


            TplView tpl = new TplView();

            // TplDirectory is set through the type, so it is shared by every TplView. Trailing
            // slashes or backslashes are trimmed and one '/' is added back, so "tpl/" and "tpl\"
            // both become "tpl/".
            TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + '/';

            Product product = new Product();

            product.ProductClassListData_Get();

            tpl.Assign("Product", product);
            product.ProductClassListData_Get();
            int q_proId = PageRequest.GetInt("q_proId");

            var ProductClassDic = product.ProductClassListData;
            var ProductClass = product.ProductClassListDatas;

            // Classes are keyed "id_" plus their ID. An unknown or missing q_proId yields a fresh
            // Productclass, and q_proId is then overwritten with that object's ID.
            QuameLor.Model.Product.Productclass QueryProductClass = ProductClassDic.Keys.Contains("id_" + q_proId) ? ProductClassDic["id_" + q_proId] : new QuameLor.Model.Product.Productclass();
            q_proId = QueryProductClass.ID;

            tpl.Assign("QueryProductClass", QueryProductClass);

            tpl.Assign("sp", sp);

            tpl.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

            string level = "1";

            foreach (KeyValuePair<string, QuameLor.Model.Product.Productclass> item in ProductClassDic)
            {
                tpl.Assign("Head_ProductClass_" + item.Key, item.Value);

                // level starts as "1" and ends as the key of the last entry whose ID matches the
                // queried class.
                if (item.Value.ID == QueryProductClass.ID) level = item.Key;
            }

            tpl.Assign("QueryProductClass_level", level);

            var levels = level.Split('_').ToList();
            var QueryProductClasses = new List<QuameLor.Model.Product.Productclass>();
            // Each pass looks up the current key and drops its last "_" segment, so "a_b_c"
            // collects "a_b_c", "a_b", "a". The reverse below puts them root first. Every prefix
            // must exist as a key, or the indexer throws.
            while (levels.Count > 0)
            {
                QueryProductClasses.Add(ProductClassDic[string.Join("_", levels.ToArray())]);
                levels.RemoveAt(levels.Count - 1);
            }

            QueryProductClasses.Reverse();
            tpl.Assign("QueryProductClasses", QueryProductClasses);

            foreach (KeyValuePair<string, List<QuameLor.Model.Product.Productclass>> item in ProductClass)
                tpl.Assign("Head_ProductClasses_" + item.Key, item.Value);

            foreach (var item in product.ProductPropertyListDatas)
                tpl.Assign("Head_ProductProperty_" + item.Key, item.Value);



            // Session entries are exposed under their own names, pairing key i with value i.
            for (int i = 0; i < Session.Keys.Count; i++)
                tpl.Assign(Session.Keys[i], Session[i]);

            tpl.Assign("MemberAccount", ModelMemberAccount);
            tpl.Assign("MemberColor", ModelMemberColor);
            tpl.Assign("MemberInfo", ModelMemberInfo);
            tpl.Assign("MemberRank", ModelMemberRank);
            tpl.Assign("MemberStyle", ModelMemberStyle);


            tpl.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());

            // The template path comes from MouldInfo's "me_email" entry.
            tpl.Display(new MouldInfo().GetModelName("me_email").WebPagePath, false, true);
        }
    }
}
