/*
 * Renders the product brand list page through a template engine. On the first request it sets the
 * template directory and loads product class data. It resolves the "q_proId" query value to a
 * class and builds that class's ancestor chain. It then passes the class and property lookups,
 * every session value and the brand list to the template. The brand list is filtered by class only
 * when the resolved id is greater than 1. The template file is found by the mould name
 * "productbrandlist".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using YZS.ViewEngine;
using QuameLor.Common.WebPage;
using QuameLor.Model.Product;
using QuameLor.Model.SystemInfo;
using QuameLor.Web.UI;
using QuameLor.BLL.Product;
using QuameLor.BLL.SystemInfo;
using QuameLor.BLL.Shop;
using QuameLor.Common;
using QuameLor.TemplateAction.Data;
using QuameLor.Web.App_DataAccess;
using Productclass = QuameLor.Model.Product.Productclass;

namespace QuameLor.Web.product
{
    public class productbrandlist : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SysParameter sp = new SysParameter();
                //一、网站变量对应
                TplView tplView = new TplView();
                string DummyPaht = sp.DummyPaht;
                string WebTemplate = sp.WebSiteTemplatePath;
                // Trims trailing '/' or '\' from the template path and appends one '/', so "/"
                // plus "tpl/x/" gives "/tpl/x/"; the static TplDirectory holds the value for the
                // type.
                TplView.TplDirectory = DummyPaht + WebTemplate.TrimEnd('/', '\\') + "/";
                QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();

                #region 一、获取产品分类信息
                // Loads class data before the product object is exposed to the template as
                // "Product".
                product.ProductClassListData_Get();
                tplView.Assign("Product", product);

                #region 1、获取参数
                product.ProductClassListData_Get();
                int QProId = PageRequest.GetInt("q_proId");
                Dictionary<string, Productclass> ProductClassListData = product.ProductClassListData;
                Dictionary<string, List<Productclass>> ProductClassListDatas = product.ProductClassListDatas;

                // Looks up "id_" plus the query id; a miss yields a new Productclass instead of
                // null.
                Productclass QueryProductClassModel = (ProductClassListData != null && ProductClassListData.ContainsKey("id_" + QProId)) ? ProductClassListData["id_" + QProId] : new Productclass();
                // A requested id that does not match the resolved class's ID is reset to 0.
                QProId = QProId == QueryProductClassModel.ID ? QProId : 0;
                #endregion
                // Starts as "1"; the last key whose entry ID matches the resolved class replaces
                // it.
                string QueryProductClass_level = "1";
                foreach (string key in ProductClassListData.Keys)
                {
                    tplView.Assign("Head_ProductClass_" + key, ProductClassListData[key]);
                    if (ProductClassListData[key].ID == QueryProductClassModel.ID)
                    {
                        QueryProductClass_level = key;//获取查询ProductClass的级别
                    }
                }
                tplView.Assign("QueryProductClass_level", QueryProductClass_level);
                tplView.Assign("QueryProductClass", QueryProductClassModel);
                tplView.Assign("sp", sp);
                tplView.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productbrandlist.aspx");
                // Splitting on '_' gives the key segments, which are then dropped one at a time
                // from the end.
                List<string> key_levels = QueryProductClass_level.Split('_').ToList();

                List<Productclass> QueryProductClasses = new List<Productclass>();
                // The ancestor walk runs only while QProId still equals the resolved class's ID
                // after the reset above; otherwise the chain stays empty.
                if (QProId == QueryProductClassModel.ID)
                    while (key_levels.Count > 0)
                    {
                        // Looks up each shorter prefix, e.g. "2_5" then "2"; a missing prefix
                        // throws KeyNotFoundException.
                        QueryProductClasses.Add(ProductClassListData[String.Join("_", key_levels.ToArray())]);
                        key_levels.RemoveAt(key_levels.Count - 1);
                    }
                // Reversing puts the chain root first for the template.
                QueryProductClasses.Reverse();
                tplView.Assign("QueryProductClasses", QueryProductClasses);
                foreach (string key in ProductClassListDatas.Keys)
                {
                    tplView.Assign("Head_ProductClasses_" + key, ProductClassListDatas[key]);
                }
                foreach (string key in product.ProductPropertyListDatas.Keys)
                {
                    tplView.Assign("Head_ProductProperty_" + key, product.ProductPropertyListDatas[key]);
                }
                #endregion


                #region 获取Session值
                // Every session entry is exposed to the template under its own key name.
                for (int i = 0; i < Session.Keys.Count; i++)
                {
                    tplView.Assign(Session.Keys[i], Session[i]);
                }
                #endregion
              
                    // Ids above 1 get the class-filtered brand list; 0 and 1 use the overload with
                    // no argument.
                    var ProductBrandList = QProId >1 ? product.GetProductBrandList(QProId) : product.GetProductBrandList();
                    tplView.Assign("ProductBrandList", ProductBrandList);
                
                tplView.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
                // The template's file path is read from the mould record named "productbrandlist".
                tplView.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("productbrandlist").WebPagePath, true);
            }
        }
    }
}
