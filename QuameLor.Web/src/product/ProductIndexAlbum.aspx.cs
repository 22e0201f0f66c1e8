/*
 * Renders the product album list page through a template engine. On the first request it points
 * the template directory at the site's template folder, loads product class data and hands the
 * template the album list. It also passes the chain of classes for the queried class id, the class
 * and property lookups, every session value, the member rank, browsing history and a data context.
 * The page file itself is looked up by the mould name "pro_proindex_album".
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
using QuameLor.Common;
using QuameLor.TemplateAction.Data;
using QuameLor.Web.App_DataAccess;
using Productclass = QuameLor.Model.Product.Productclass;

namespace QuameLor.Web.product
{
    public class ProductIndexAlbum : System.Web.UI.Page
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        private int uid = 0;
        /// <summary>
        /// Shared by Page_Load for the template path, the class header link and the "sp" template
        /// variable.
        /// </summary>
        private SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //一、网站变量对应
                TplView tplView = new TplView();
                string DummyPaht = sp.DummyPaht;
                string WebTemplate = sp.WebSiteTemplatePath;
                // Trailing slashes or backslashes are trimmed before a single '/' is added; e.g.
                // "/" plus "tpl/default/" gives "/tpl/default/". TplDirectory is static, so the
                // value is set on the type itself.
                TplView.TplDirectory = DummyPaht + (WebTemplate.TrimEnd('/', '\\')) + "/";
                QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();

                #region 一、获取产品分类信息
                // Class data has to be loaded before the product object is handed to the template.
                product.ProductClassListData_Get();
                tplView.Assign("Product", product);

                #region 1、获取参数
                product.ProductClassListData_Get();
                int QProId = PageRequest.GetInt("q_proId");
                Dictionary<string, Productclass> ProductClassListData = product.ProductClassListData;
                Dictionary<string, List<Productclass>> ProductClassListDatas = product.ProductClassListDatas;

                //--产品相册列表 BEGIN
                string PageToolBar = " 1=1  and state=1 ";
                // The string goes in as a row filter (only state 1) and comes back changed by the
                // call; that returned value is what the template receives as PageToolBar.
                tplView.Assign("ProductAlbumes", product.GetProductIndexAlbum(6, ref PageToolBar, " sort asc"));
                tplView.Assign("PageToolBar", PageToolBar);
                //--产品相册列表 END
                //2、查询域分析
                Productclass QueryProductClassModel = (ProductClassListData != null && ProductClassListData.ContainsKey("id_" + QProId)) ? ProductClassListData["id_" + QProId] : new Productclass();
                //防止非法用户输入
                QProId = QProId == QueryProductClassModel.ID ? QProId : 0;
                #endregion
                // Defaults to "1"; the last dictionary key whose entry has the matching ID
                // replaces it.
                string QueryProductClass_level = "1";
                foreach (string key in ProductClassListData.Keys)
                {
                    tplView.Assign("Head_ProductClass_" + key, ProductClassListData[key]);
                    if (ProductClassListData[key].ID == QueryProductClassModel.ID)
                    {
                        //获取查询ProductClass的级别
                        QueryProductClass_level = key;

                    }
                }
                tplView.Assign("QueryProductClass_level", QueryProductClass_level);
                tplView.Assign("QueryProductClass", QueryProductClassModel);
                // The level key is split on '_' to walk from the class up to its ancestors, e.g.
                // "1_3_7" looks up "1_3_7", "1_3" and then "1".
                List<string> key_levels = QueryProductClass_level.Split('_').ToList();

                List<Productclass> QueryProductClasses = new List<Productclass>();
                while (key_levels.Count > 0)
                {
                    // Every prefix must exist as a dictionary key, or the indexer throws
                    // KeyNotFoundException.
                    QueryProductClasses.Add(ProductClassListData[String.Join("_", key_levels.ToArray())]);
                    key_levels.RemoveAt(key_levels.Count - 1);
                }
                // Reversing puts the chain in root-first order, e.g. "1", "1_3", "1_3_7".
                QueryProductClasses.Reverse();
                tplView.Assign("QueryProductClasses", QueryProductClasses);
                tplView.Assign("sp", sp);
                tplView.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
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
                // Each session entry becomes a template variable named after its session key.
                for (int i = 0; i < Session.Keys.Count; i++)
                {
                    tplView.Assign(Session.Keys[i], Session[i]);
                }

                //取会员级别信息
                if (Session["MemberGroup"] != null)
                {
                    QuameLor.BLL.Member.MemberRank memberRank = new QuameLor.BLL.Member.MemberRank();
                    // The group is parsed with int.Parse, which throws if it is not a whole
                    // number.
                    tplView.Assign("MemberRank", memberRank.GetModel(int.Parse(Session["MemberGroup"].ToString())));
                }
                #endregion
                #region "浏览历史"
                // Browsing history comes from cookies, with an empty string as the argument.
                var ProductInfoListCookies = product.GetProductCookies(string.Empty);
                tplView.Assign("ProductInfoListCookies", ProductInfoListCookies);
                #endregion

                tplView.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
                // The template file path comes from the mould record named "pro_proindex_album".
                tplView.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("pro_proindex_album").WebPagePath, true);
            }

        }
    }
}
