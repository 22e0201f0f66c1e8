/*
 * Renders the front-end list of products whose pro_SaleType is 1 and whose pro_DonateIntegral is
 * above 0, using the template engine. It collects category data, the queried category with its
 * chain of parent keys, all session values and one page of products into a TplView. It then
 * displays the page path registered under "Integral". All of this runs only on the first request,
 * so a postback writes nothing from this handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.TemplateAction.Data;
using QuameLor.Model.Product;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using QuameLor.Web.UI;
using YZS.ViewEngine;
using Product = QuameLor.TemplateAction.Data.Product;
using QuameLor.BLL.SystemInfo;
namespace QuameLor.Web.product
{
    public class Integral : global::System.Web.UI.Page
    {
        private int uid = 0; 
        private SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                TplView view = new TplView();
                // TplDirectory is set through the type rather than the instance, and trailing
                // slashes are trimmed so the path ends in exactly one '/'.
                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(new[] { '/', '\\' }) + "/";
                Product p = new Product();
                //列出所有产品分类
                p.ProductClassListData_Get();
                view.Assign("Product", p);

                p.ProductClassListData_Get();
                int q_proId = PageRequest.GetInt("q_proId");
                var ProductClassListData = p.ProductClassListData;
                var ProductClassListDatas = p.ProductClassListDatas;
                // An id with no matching "id_" key falls back to an empty Productclass.
                Productclass QueryProductClass = ProductClassListData.Keys.Contains("id_" + q_proId) ? ProductClassListData["id_" + q_proId] : new Productclass();
                // q_proId becomes 0 whenever it does not equal the resolved class's ID, so the
                // product query below never receives an unknown category.
                if (q_proId != QueryProductClass.ID) q_proId = 0;
                view.Assign("QueryProductClass", QueryProductClass);
                view.Assign("sp", sp);
                view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

                // The key whose class has the queried ID replaces the default "1" here. When
                // nothing matches, "1" stays.
                string QueryProductClass_level = "1";
                foreach (KeyValuePair<string, Productclass> item in ProductClassListData)
                {
                    view.Assign("Head_ProductClass_" + item.Key, item.Value);
                    if (item.Value.ID == QueryProductClass.ID) QueryProductClass_level = item.Key;
                }
                view.Assign("QueryProductClass_level", QueryProductClass_level);
                // Every shorter underscore-joined prefix of that key is looked up, and each must
                // exist or the indexer throws. For example, "x_y" looks up "x_y" and then "x",
                // which reversing turns into ["x", "x_y"].
                List<string> t = QueryProductClass_level.Split('_').ToList();
                List<Productclass> QueryProductClasses = new List<Productclass>();
                while (t.Count > 0)
                {
                    QueryProductClasses.Add(ProductClassListData[string.Join("_", t.ToArray())]);
                    t.RemoveAt(t.Count - 1);
                }
                QueryProductClasses.Reverse();
                view.Assign("QueryProductClasses", QueryProductClasses);

                foreach (KeyValuePair<string, List<Productclass>> item in ProductClassListDatas)
                    view.Assign("Head_ProductClasses_" + item.Key, item.Value);
                foreach (KeyValuePair<string, List<productproperty>> item in p.ProductPropertyListDatas)
                    view.Assign("Head_ProductProperty_" + item.Key, item.Value);
                // Every session value is exposed to the template under its own session key.
                for (int i = 0; i < Session.Keys.Count; i++)
                    view.Assign(Session.Keys[i], Session[i]);

                int price1 = PageRequest.GetInt("price1"),
                    price2 = PageRequest.GetInt("price2"),
                    brand = PageRequest.GetInt("brand");

                string where = " pro_SaleType=1 and pro_DonateIntegral > 0 ";
                // A missing or non-positive order falls back to 3.
                int order = PageRequest.GetInt("order"); if (order < 1) order = 3;
                int pagesize = PageRequest.GetInt("pagesize"),
                    pageindex = PageRequest.GetInt("pageindex");
                int pageindex_redisplay = 0, count = 0;
                // pagesize, pageindex, pageindex_redisplay and count are passed by ref, so the
                // filter object assigned on the next line holds whatever values GetList leaves in
                // them.
                view.Assign("ProductInfoList", p.GetList(q_proId, ref pagesize, ref pageindex_redisplay, ref pageindex, ref count, brand, where, "", "", order, price1, price2));
                view.Assign("ProductInfoListFilter", new { q_proId, pagesize, pageindex_redisplay, pageindex, count, price1, price2, brand, order });

                view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                // Display is called last because it renders with everything assigned above.
                view.Display(new MouldInfo().GetModelName("Integral").WebPagePath, true);
            }
        }
    }
}
