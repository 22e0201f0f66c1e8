/*
 * Renders a product category listing from query-string filters for the first, non-postback load.
 * It selects the category from q_proId and falls back to an empty class, with id 0, when the key
 * is not found. It builds category menus and a root-to-leaf breadcrumb and copies every Session
 * value into the view. It runs the filtered, paged product list plus "latest" and "hot" lists
 * through the same GetList call. It renders either the "productclass" or the "productallclass"
 * template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using QuameLor.BLL.SystemInfo;
using QuameLor.BLL.Product;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Model.Product;
using YZS.ViewEngine;
using QuameLor.TemplateAction.Data;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using QuameLor.Web.UI;
using Productclass = QuameLor.Model.Product.Productclass;

namespace QuameLor.Web.product
{
    public class productclass : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region 模板文件初始化变量设置
                QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
                TplView view = new TplView();
                //模板变量附值
                string DummyPaht = sp.DummyPaht; //在ASPX网站使用时的虚拟目录
                string WebSitePath = sp.WebSiteTemplatePath;
                TplView.TplDirectory = DummyPaht + WebSitePath.TrimEnd('/', '\\') + "/";///模版目录设置

                Product product = new Product();
                product.ProductClassListData_Get(); //取得商品类别
               
                view.Assign("Product", product);
                product.ProductClassListData_Get();

                // Despite the name, q_proId is looked up as a category key, "id_" + proId.
                int proId = PageRequest.GetInt("q_proId");
                Dictionary<string, Productclass> ProductClass = product.ProductClassListData;
                Dictionary<string, List<Productclass>> ProductType = product.ProductClassListDatas;

                ///当前状态下的分类
                Productclass current_class = ProductClass.ContainsKey("id_" + proId) ? ProductClass["id_" + proId] : new Productclass();
                ///如果没有找到栏目,则调整为0
                if (proId != current_class.ID) proId = 0;
                // Before this point proId is reset to 0 when no category matched, so the listing
                // queries below run with category 0.
                view.Assign("QueryProductClass", current_class);
                ///输出公共模板数据到模型页
                view.Assign("sp", sp);
                ///输出公共模板数据(前台菜单/高级搜索)
                view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");//栏目更多连接
                // Keeps the key of the last matching entry, or "1" when none matches; that key is
                // split into the breadcrumb path below.
                string currentLevel = "1";
                foreach (KeyValuePair<string, Productclass> type in ProductClass)
                {
                    view.Assign("Head_ProductClass_" + type.Key, type.Value);
                    ///定位当前产品栏目
                    if (type.Value.ID == current_class.ID)
                        currentLevel = type.Key;
                }
                ///向模板输出当前栏目状态
                view.Assign("QueryProductClass_level", currentLevel);
                ///用于面包屑导航
                List<string> locationArray = currentLevel.Split('_').ToList<string>();
                List<Productclass> locationClass = new List<Productclass>();
                // Walks up the key one segment at a time, e.g. "2_5" adds ProductClass["2_5"] and
                // then ProductClass["2"]. Any missing key throws.
                while (locationArray.Count > 0)
                {
                    locationClass.Add(ProductClass[string.Join("_", locationArray.ToArray())]);
                    locationArray.RemoveAt(locationArray.Count - 1);
                }
                locationClass.Reverse();
                ///向模板输出当前栏目状态
                view.Assign("QueryProductClasses", locationClass);
                foreach (KeyValuePair<string, List<Productclass>> type in ProductType)
                    view.Assign("Head_ProductClasses_" + type.Key, type.Value);
                foreach (KeyValuePair<string, List<productproperty>> type in product.ProductPropertyListDatas)
                    view.Assign("Head_ProductProperty_" + type.Key, type.Value);
                #endregion

                #region 分页查询参数设置
                //分页参数设置
                for (int i = 0; i < Session.Keys.Count; i++)
                    view.Assign(Session.Keys[i], Session[i]);//引用Session变量
                if (Session["MemberGroup"] != null)
                    view.Assign("MemberRank", new BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));//输出会员分组

                int price1 = PageRequest.GetInt("price1");
                int price2 = PageRequest.GetInt("price2");
                int brand = PageRequest.GetInt("brand");
                string find = PageRequest.GetString("find");
                string keyword = PageRequest.GetString("keyword");
                string key = PageRequest.GetString("key");
                int order = PageRequest.GetInt("order");
                int page_Size = PageRequest.GetInt("pagesize");
                int page_Index = PageRequest.GetInt("pageindex");
                // GetList fills these by reference along with page_Size and page_Index, so the
                // filter object assigned after the call holds the values GetList wrote back.
                int page_Record = 0;
                int page_Counts = 0;
                // The key filter is a comma-separated flag list, and "audit" is appended to
                // whatever the request supplied.
                key += ",audit";
                //全部商品输出
                view.Assign("ProductInfoList", product.GetList(proId,ref page_Size, ref page_Record, ref page_Index, ref page_Counts, brand, find, keyword, key, order, price1, price2));
                view.Assign("ProductInfoListFilter", new { proId, page_Size, page_Record, page_Index, page_Counts, price1, price2, brand, find, keyword, key, order });
                view.Assign("ProductBrandList", product.GetProductBrandList(proId, true));//品牌

                // The latest and hot lists ask for 12 items each. They share these ref variables,
                // so the hot call starts from whatever paging values the latest call wrote back.
                int latestProductSize = 12;
                int latestProductPageRecord = 0;
                int latestProductPageCounts = 0;
                int latestProductPageNumber = 0;

                //推荐商品输出
                key = "audit,latest";
                view.Assign("LatestProduct", product.GetList(proId, ref latestProductSize, ref latestProductPageRecord, ref latestProductPageNumber, ref latestProductPageCounts, brand, find, keyword, key, order, 0, 0));
                //热销商品输出
                key = "audit,hot";
                view.Assign("HotProduct", product.GetList(proId, ref latestProductSize, ref latestProductPageRecord, ref latestProductPageNumber, ref latestProductPageCounts, brand, find, keyword, key, order, 0, 0));
                //Cookies或者Session商品
                view.Assign("ProductInfoListCookies", product.GetProductCookies(string.Empty));
                #endregion
                view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                // An "all" value below 0 selects the "productclass" template; any other value,
                // e.g. 0 or 1, selects "productallclass".
                view.Display(new MouldInfo().GetModelName(PageRequest.GetInt("all") < 0 ?
                    "productclass" : "productallclass").WebPagePath, true);
            }
        }      
    }
}
