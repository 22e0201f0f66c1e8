/*
 * Renders a product listing page through a template view, only on the first, non-postback load.
 * Page_Load loads product class data, resolves the class named by the q_proId query value and
 * builds its chain of ancestor classes from the class's dictionary key. It then passes class and
 * property tables, every session value, a paged product list filtered to pro_isgift=1 with its
 * filter state, product cookies and a data context into the view. Finally it displays the template
 * registered under the page's own name.
 */
namespace QuameLor.Web.product
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Linq;
    using QuameLor.BLL.Product;
    using QuameLor.BLL.SystemInfo;
    using QuameLor.Common.WebPage;
    using QuameLor.TemplateAction.Data;
    using QuameLor.Web.UI;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Services;
    using YZS.ViewEngine;

    public class product_auction_agreement : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                TplView v = new TplView();
                // Trailing slashes and backslashes are trimmed so the directory ends in exactly
                // one "/".
                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";//根目录
                QuameLor.TemplateAction.Data.Product p = new QuameLor.TemplateAction.Data.Product();
                p.ProductClassListData_Get();
                v.Assign("Product", p);
                p.ProductClassListData_Get();
                int pclassid = PageRequest.GetInt("q_proId");
                var pc = p.ProductClassListData;
                var pcs = p.ProductClassListDatas;
                // Keys take the form "id_" plus the ID; an unknown ID yields an empty Productclass
                // instead of a failed lookup.
                QuameLor.Model.Product.Productclass pcd = pc.Keys.Contains("id_" + pclassid) ? pc["id_" + pclassid] : new QuameLor.Model.Product.Productclass();
                // If the resolved class's ID differs from the request, the listing uses class 0.
                if (pclassid != pcd.ID)
                    pclassid = 0;
                v.Assign("QueryProductClass", pcd);
                v.Assign("sp", sp);
                v.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                string pclevel = "1";
                // The matching class's key encodes its place in the tree; pclevel keeps "1" when
                // nothing matches.
                foreach (var pcditem in pc)
                {
                    v.Assign("Head_ProductClass_" + pcditem.Key, pcditem.Value);
                    if (pcditem.Value.ID == pcd.ID)
                        pclevel = pcditem.Key;
                }
                v.Assign("QueryProductClass_level", pclevel);
                List<string> pcdlist = pclevel.Split('_').ToList();
                var pcdl = new List<QuameLor.Model.Product.Productclass>();
                // Each pass drops the key's last segment, so "a_b_c" looks up "a_b_c", "a_b", then
                // "a"; Reverse puts the outermost class first.
                while (pcdlist.Count > 0)
                {
                    pcdl.Add(pc[string.Join("_", pcdlist.ToArray())]);
                    pcdlist.RemoveAt(pcdlist.Count - 1);
                }
                pcdl.Reverse();
                v.Assign("QueryProductClasses", pcdl);
                foreach (var proitem in pcs)
                    v.Assign("Head_ProductClasses_" + proitem.Key, proitem.Value);
                foreach (var proitem in p.ProductPropertyListDatas)
                        v.Assign("Head_ProductProperty_" + proitem.Key, proitem.Value);
                // Every session entry becomes a template variable under its own key.
                for (int i = 0; i < Session.Keys.Count; i++)
                    v.Assign(Session.Keys[i], Session[i]);
                int price1 = PageRequest.GetInt("price1");
                int price2 = PageRequest.GetInt("price2");
                int brand = PageRequest.GetInt("brand");
                string attr = " pro_isgift=1 ";
                int order = PageRequest.GetInt("order");
                if (order < 1)
                    order = 3;
                int pagesize = PageRequest.GetInt("pagesize");
                int pageindex = PageRequest.GetInt("pageindex");
                int recordcount = 0;
                int startcount = 0;
                // Paging values go by ref so GetList can adjust them; the filter object on the
                // next line is built afterwards and carries the adjusted values.
                v.Assign("ProductInfoList", p.GetList(pclassid, ref pagesize, ref recordcount, ref pageindex, ref startcount, brand, attr, "", "", order, price1, price2));
                v.Assign("ProductInfoListFilter", new { pclassid, pagesize, recordcount, pageindex, startcount, price1, price2, brand, order });

                //cookie
                v.Assign("ProductInfoListCookies", p.GetProductCookies(string.Empty));
                v.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                MouldInfo model = new MouldInfo();
                // The template path is looked up by this page's name.
                v.Display(model.GetModelName("product_auction_agreement").WebPagePath, true);
            }
        }
        private int uid = 0;
        private QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
    }
}
