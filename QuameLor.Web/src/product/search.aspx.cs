/*
 * Renders product search results through the TplView template engine. It follows the same setup as
 * the product list: template directory, class lookup from q_proId, ancestor chain, header data and
 * session values. It adds the filtered page of results and a brand list. It also adds two
 * fixed-size lists of latest and hot products. The result is displayed with the "productsearch"
 * template.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using YZS.ViewEngine;
using QuameLor.TemplateAction.Data;
using System.Collections.Generic;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;
using QuameLor.Model.SystemInfo;
using System.Linq;
using QuameLor.Web.App_DataAccess;
using QuameLor.BLL.SystemInfo;
using QuameLor.Web.UI;

namespace QuameLor.Web.product
{
    public class search : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SysParameter p = new SysParameter();
                TplView tpl = new TplView();
                // The static template directory is rebuilt per request from the site path and the
                // trimmed template path, ending in a single "/".
                YZS.ViewEngine.TplView.TplDirectory = p.DummyPaht + p.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";

                QuameLor.TemplateAction.Data.Product data = new QuameLor.TemplateAction.Data.Product();
                data.ProductClassListData_Get();
                tpl.Assign("Product", data);

                data.ProductClassListData_Get();
                int proId = PageRequest.GetInt("q_proId");
                var pClasses = data.ProductClassListData;
                var pClasseses = data.ProductClassListDatas;
                // A class id missing from the "id_" keyed dictionary yields a new Productclass.
                // The next line then sets proId to 0 so the search is not tied to that class.
                Model.Product.Productclass qClass = pClasses.Keys.Contains("id_" + proId) ? pClasses["id_" + proId] : new Model.Product.Productclass();
                if (proId != qClass.ID) proId = 0;
                tpl.Assign("QueryProductClass", qClass);

                tpl.Assign("sp", p);

                // The class links in the header target productlist.aspx even when rendered from
                // this page.
                tpl.Assign("Head_ProductClass_Path", p.DummyPaht + "product/productlist.aspx");
                string qclsd = "1";
                foreach (var pc in pClasses)
                {
                    tpl.Assign("Head_ProductClass_" + pc.Key, pc.Value);
                    // The level key stays "1" unless some class's ID equals the queried one; the
                    // last matching key is kept.
                    if (pc.Value.ID == qClass.ID) qclsd = pc.Key;
                }
                tpl.Assign("QueryProductClass_level", qclsd);

                // Walks from the deepest key up by removing one "_" segment at a time, e.g. "a_b"
                // then "a"; every prefix must be a key in pClasses, and the reversed list runs
                // root first.
                var ks = qclsd.Split('_').ToList();
                var qClss = new List<Model.Product.Productclass>();
                while (ks.Count > 0)
                {
                    qClss.Add(pClasses[string.Join("_", ks.ToArray())]);
                    ks.RemoveAt(ks.Count - 1);
                }
                qClss.Reverse();
                tpl.Assign("QueryProductClasses", qClss);

                foreach (var pc in pClasseses)
                    tpl.Assign("Head_ProductClasses_" + pc.Key, pc.Value);

                foreach (var prs in data.ProductPropertyListDatas)
                    tpl.Assign("Head_ProductProperty_" + prs.Key, prs.Value);

                // All session entries are copied into the template by name.
                for (int i = 0; i < Session.Keys.Count; i++)
                    tpl.Assign(Session.Keys[i], Session[i]);

                if (Session["MemberGroup"] != null)
                    tpl.Assign("MemberRank", new BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));

                int price1 = PageRequest.GetInt("price1");
                int price2 = PageRequest.GetInt("price2");
                int brand = PageRequest.GetInt("brand");
                string find = PageRequest.GetString("find");
                string keyword = PageRequest.GetString("keyword");
                string key = PageRequest.GetString("key");
                int order = PageRequest.GetInt("order");
                int pagesize = PageRequest.GetInt("pagesize");
                int pageindex = PageRequest.GetInt("pageindex");
                int pagecount = 0;
                int prodic = 0;
                // The requested key filter always gets ",audit" appended.
                key += ",audit";

                tpl.Assign("ProductInfoList", data.GetList(proId, ref pagesize, ref pagecount, ref pageindex, ref prodic, brand, find, keyword, key, order, price1, price2));
                // Built after GetList so the ref values it wrote back (page size, count, index,
                // prodic) are the ones exposed.
                tpl.Assign("ProductInfoListFilter", new { proId, pagesize, pagecount, pageindex, prodic, price1, price2, brand, find, keyword, key, order });
                // With no class selected, the parameterless brand list is used; otherwise brands
                // for that class are fetched.
                tpl.Assign("ProductBrandList", proId == 0 ? data.GetProductBrandList() : data.GetProductBrandList(proId, true));

                // tcount fixes the size of the latest and hot lists at 12. The other three
                // counters fill the page-count, page-index and prodic slots and are shared by both
                // calls, so the hot-products call receives whatever the first call wrote back.
                var tcount = 12;
                var tind = 0;
                var tip = 0;
                var tpic = 0;

                // The key is replaced rather than appended to, so the request's key filter does
                // not apply here. Brand, find, keyword and order still do, while both price bounds
                // are passed as 0.
                key = "audit,latest";
                tpl.Assign("LatestProduct", data.GetList(proId, ref tcount, ref tip, ref tind, ref tpic, brand, find, keyword, key, order, 0, 0));

                key = "audit,hot";
                tpl.Assign("HotProduct", data.GetList(proId, ref tcount, ref tip, ref tind, ref tpic, brand, find, keyword, key, order, 0, 0));

                tpl.Assign("ProductInfoListCookies", data.GetProductCookies(string.Empty));

                tpl.Assign("QuameLor", new QuameLorDataContext());
                tpl.Display(new BLL.SystemInfo.MouldInfo().GetModelName("productsearch").WebPagePath, false, true);
            }
        }
    }
}
