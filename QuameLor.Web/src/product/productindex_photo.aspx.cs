/*
 * Renders the product album photo page, only on the first request and never on postback. It lists
 * up to 100 photos with state 1 in the album given by q_albumId, sorted by sort ascending. It adds
 * the shared product-class navigation, session values, an optional member rank and the product
 * cookie list, then displays the "pro_proindex_photo" template. No member id is read here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using YZS.ViewEngine;
using System.Linq;

namespace QuameLor.Web.product
{
    public class ProductIndexPhoto : System.Web.UI.Page
    {
        int uid = 0;
        SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A postback falls through without rendering anything.
            if (!IsPostBack)
            {
                TplView tpl = new TplView();

                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + '/';

                QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();

                product.ProductClassListData_Get();

                tpl.Assign("Product", product);
                product.ProductClassListData_Get();
                int q_proId = PageRequest.GetInt("q_proId");

                var ProductClassDic = product.ProductClassListData;
                var ProductClass = product.ProductClassListDatas;

                // The album id is read as an integer, so only a number is appended to the filter.
                string SortSearchWhere = " 1=1 and state=1 and albumId=" + PageRequest.GetQueryInt("q_albumId");

                // SortSearchWhere is passed by ref. Whatever GetProductIndexPhoto leaves in it
                // becomes PageToolBar on the next line, not the original filter.
                tpl.Assign("ProductAlbumePhotos", product.GetProductIndexPhoto(100, ref SortSearchWhere, " sort asc"));

                tpl.Assign("PageToolBar", SortSearchWhere);

                var QueryProductClass = ProductClassDic.Keys.Contains(string.Concat("id_", q_proId)) ? ProductClassDic[string.Concat("id_", q_proId)] : new QuameLor.Model.Product.Productclass();
                // Unlike the member pages, q_proId is reset to 0 when the requested class is not
                // found.
                if (q_proId != QueryProductClass.ID) q_proId = 0;

                tpl.Assign("QueryProductClass", QueryProductClass);

                tpl.Assign("sp", sp);

                tpl.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

                string level = "1";

                foreach (KeyValuePair<string, QuameLor.Model.Product.Productclass> item in ProductClassDic)
                {
                    tpl.Assign(string.Concat("Head_ProductClass_", item.Key), item.Value);

                    // level ends as the key of the last class whose ID matches, defaulting to "1".
                    if (item.Value.ID == QueryProductClass.ID) level = item.Key;
                }

                tpl.Assign("QueryProductClass_level", level);

                var levels = level.Split('_').ToList();
                var QueryProductClasses = new List<QuameLor.Model.Product.Productclass>();
                // Walks level's "_" prefixes from longest to shortest, e.g. "a_b_c", "a_b", "a",
                // then reverses them root first. Each prefix must exist as a key.
                while (levels.Count > 0)
                {
                    QueryProductClasses.Add(ProductClassDic[string.Join("_", levels.ToArray())]);
                    levels.RemoveAt(levels.Count - 1);
                }

                QueryProductClasses.Reverse();
                tpl.Assign("QueryProductClasses", QueryProductClasses);

                foreach (KeyValuePair<string, List<QuameLor.Model.Product.Productclass>> item in ProductClass)
                    tpl.Assign(string.Concat("Head_ProductClasses_", item.Key), item.Value);

                foreach (var item in product.ProductPropertyListDatas)
                    tpl.Assign(string.Concat("Head_ProductProperty_", item.Key), item.Value);

                for (int i = 0; i < Session.Keys.Count; i++)
                    tpl.Assign(Session.Keys[i], Session[i]);

                // The rank is added only when MemberGroup is in session. int.Parse throws if the
                // stored value is not an integer.
                if (Session["MemberGroup"] != null)
                    tpl.Assign("MemberRank", new QuameLor.BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));

                tpl.Assign("ProductInfoListCookies", product.GetProductCookies(string.Empty));

                tpl.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());

                // Display is called here with a single true flag, unlike the member pages' false,
                // true.
                tpl.Display(new MouldInfo().GetModelName("pro_proindex_photo").WebPagePath, true);
            }
        }
    }
}
