/*
 * Renders a product's comment page and takes new comments, all inside the first, non-postback
 * load. It loads the product named by q_proId and redirects back, or to the site root when there
 * is no referrer, if none is found. It stops with an alert if comments are turned off. When the
 * form carries comment text and a positive rating, it checks the member's orders for this product
 * and stores a comment with state 0. It then fills a template view in one pass: paged comments,
 * product details, related lists, category breadcrumbs and every Session value. Last, it renders
 * the "pro_comment" template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using QuameLor.Model.SystemInfo;
using QuameLor.BLL;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Common;
using YZS.ViewEngine;
using QuameLor.TemplateAction.Data;
using QuameLor.TemplateAction;
using QuameLor.Web.UI;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using Productclass = QuameLor.Model.Product.Productclass;
using MemberInfo = QuameLor.Web.UI.MemberInfo;
using MemberRank = QuameLor.BLL.Member.MemberRank;
using MouldInfo = QuameLor.BLL.SystemInfo.MouldInfo;
namespace QuameLor.Web.product
{
    public class productComment : System.Web.UI.Page
    {
        QuameLor.BLL.Product.ProductInfo pibll = new QuameLor.BLL.Product.ProductInfo();
        QuameLor.Model.Product.ProductInfo pimodel = new QuameLor.Model.Product.ProductInfo();
        /// <summary>
        /// Stays 0 for anonymous visitors; it is set from Session["MemberID"] further down and is
        /// used there only for the price discount.
        /// </summary>
        int uid = 0; //0、为匿名评论 非0、注册会员评论
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                TplView view = new TplView();

                #region 获取模版及变量
              
                string DummyPaht = sp.DummyPaht; //在ASPX网站使用时的虚拟目录
                string WebSitePath = sp.WebSiteTemplatePath;

                // Trailing slashes or backslashes are trimmed before one '/' is added, so "tpl/"
                // and "tpl\" both give DummyPaht + "tpl/".
                TplView.TplDirectory = DummyPaht + WebSitePath.TrimEnd('/', '\\') + "/";///模版目录设置

                Product product = new Product();
                product.ProductClassListData_Get(); //取得商品类别
                view.Assign("Product", product);
                product.ProductClassListData_Get();
                // The id read from the query string selects the product here; the same variable is
                // later reused to hold the product's category id.
                int proid = PageRequest.GetInt("q_proId");
                Dictionary<string, Productclass> ProductClass = product.ProductClassListData;
                Dictionary<string, List<Productclass>> ProductType = product.ProductClassListDatas;
                pimodel = pibll.GetModel(proid);
                if (pimodel == null) Response.Redirect(Request.UrlReferrer == null ? sp.SiteHttp : Request.UrlReferrer.ToString());
                if (pimodel.pro_IsAllowComment == 0)
                    Script.AlertAndRedirect("抱歉，管理员把此商品设置为不支持评论功能了！", Request.UrlReferrer == null ? sp.SiteHttp : Request.UrlReferrer.ToString());
                string goodsComment = PageRequest.GetFormString("goods-comment");
                int comPlex = PageRequest.GetFormInt("compex");
               QuameLor.Model.Product.ProComment pc = new QuameLor.Model.Product.ProComment();
               //添加商品评论
                if (comPlex > 0 && !string.IsNullOrEmpty(goodsComment.Trim()))
                {
                    // The member's ordered products are scanned for this product's id, and a match
                    // counts as proof of purchase, e.g. q_proId=42 matches a row whose pro_ID is
                    // "42".
                    DataByPage proComment = pibll.GetOrderProductComment(MemberInfo.GetMemeberName());
                    string LoginproName = string.Empty;
                    // The using block closes the reader; the DataByPage wrapper is disposed
                    // separately right after.
                    using (SqlDataReader dr = proComment.DataReader)
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                if (proid.ToString() == dr["pro_ID"].ToString())
                                {
                                    LoginproName = dr["pro_ID"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    proComment.Dispose();
                    if (LoginproName == string.Empty)
                    {
                        Script.AlertAndGoBack("您还没有购买该商品，不能评论！");
                    }
                    // This local hides the uid field, so the comment gets the logged-in member's
                    // id while the field keeps its own value.
                    int uid = MemberInfo.GetMemeberId();
                    string uname = MemberInfo.GetMemeberName();
                    // Apart from the overall rating (compex) and the body, every rating and flag
                    // is a fixed value; state 0 pairs with the "awaiting review" alert that
                    // follows.
                    pc.aboutsize = 2;
                    pc.body = goodsComment;
                    pc.compex = comPlex;
                    pc.cosy = 5;
                    pc.createdate = DateTime.Now;
                    pc.isindex = 1;
                    pc.outward = 5;
                    pc.pid = proid;
                    pc.state = 0;
                    pc.title = "";
                    pc.uid = uid;
                    pc.userid = uname;
                    new QuameLor.BLL.Product.ProComment().Add(pc);
                    Script.AlertAndGoBack("提交成功，等待审核！");
                }
                // For logged-in members, the shop price shown on the page is replaced by the
                // discounted price for that member and the product's rating discount.
                if (HttpContext.Current.Session["MemberID"] != null)
                {

                    uid = int.Parse(HttpContext.Current.Session["MemberID"].ToString());
                    pimodel.pro_ShopPrice = Convert.ToDecimal(new QuameLor.TemplateAction.Common().DiscountedPrice(uid, Convert.ToDouble(pimodel.pro_ShopPrice), pimodel.pro_RatingDiscount));
                }
                // Page size comes from the "pagesize" query value, with a floor of 15, so 10
                // becomes 15 and 30 stays 30.
                DataByPage dataPage = new DataByPage();
                //设置一个参数，前台切换显示数量。
                int pageZiSize = PageRequest.GetInt("pagesize");
                ///这里设置最小取15条数据
                if (pageZiSize < 15) pageZiSize = 15;
                dataPage.PageSize = pageZiSize;
                int pageIndex = PageRequest.GetInt("pageindex");////当前页数
                // Comments with a higher isindex come first, and ties are listed oldest first by
                // id.
                dataPage.OrderBy = " isindex desc,id asc";
                view.Assign("ProductComment", product.GetProductComment(pimodel, ref dataPage));
                view.Assign("DataByPage", dataPage);
                #endregion
                #region 输出商品内容
                //输出商品内容
                view.Assign("ProductInfo", product.GetProductInfo(pimodel));
                // From here proid holds the product's category id, parsed from the pro_CID string,
                // and it drives the category lookup and breadcrumbs below.
                proid = int.Parse(pimodel.pro_CID);
                ///相关商品
                view.Assign("ProductInfoListCorrelation", product.GetProductCorrelation(pimodel));
                ///Cookies或者Session商品
                view.Assign("ProductInfoListCookies", product.GetProductCookies(string.Empty));
                ///添加商品到Cookies或者Session中
                product.AddProductCookies(string.Empty, pimodel);
                //同价格区间的商品
                view.Assign("ProductInfoListBuySame", product.GetProductBuySame(pimodel));
                #endregion
                

                #region 输出商品栏目对应的变量
                ///当前状态下的分类
                Productclass current_class = ProductClass.ContainsKey("id_" + proid) ? ProductClass["id_" + proid] : new Productclass();
                ///如果没有找到栏目,则调整为0
                if (proid != current_class.ID) proid = 0;
                view.Assign("QueryProductClass", current_class);
                ///输出公共模板数据到模型页
                view.Assign("sp", sp);
                ///输出公共模板数据(前台菜单/高级搜索)
                view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");//栏目更多连接
                // Starts as "1". In the loop, the key of the last entry whose ID equals the
                // current class's ID replaces it.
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
                // The level key is shortened one segment at a time, e.g. "1_3_7" looks up "1_3_7",
                // then "1_3", then "1". Each key must exist in ProductClass, or the indexer
                // throws.
                List<Productclass> locationClass = new List<Productclass>();
                while (locationArray.Count > 0)
                {
                    locationClass.Add(ProductClass[string.Join("_", locationArray.ToArray())]);
                    locationArray.RemoveAt(locationArray.Count - 1);
                }
                // After the reverse, the breadcrumb runs from the top category down to the current
                // one.
                locationClass.Reverse();
                ///向模板输出当前栏目状态
                view.Assign("QueryProductClasses", locationClass);
                foreach (KeyValuePair<string, List<Productclass>> type in ProductType)
                    view.Assign("Head_ProductClasses_" + type.Key, type.Value);
                foreach (KeyValuePair<string, List<productproperty>> type in product.ProductPropertyListDatas)
                    view.Assign("Head_ProductProperty_" + type.Key, type.Value);
                // Every Session item is exposed to the template under its own key name.
                for (int i = 0; i < Session.Keys.Count; i++)
                    view.Assign(Session.Keys[i], Session[i]);//引用Session变量
                if (Session["MemberGroup"] != null)
                    view.Assign("MemberRank", new MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));//输出会员分组
                view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                #endregion

                // The "pro_comment" model entry supplies the template path.
                view.Display(new MouldInfo().GetModelName("pro_comment").WebPagePath, false, true);//输出
            }
        }    
    }
}
