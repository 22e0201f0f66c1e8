/*
 * Builds the product detail page on the first, non-postback request by filling a template view
 * with named values and rendering it. The product comes from the integer query value q_proId
 * through the pibll field into the pimodel field. If the product is not found, Response.Redirect
 * sends the visitor to the site root. For a signed-in member the price is discounted before the
 * template sees it. Related data, gift packages, comments, brand, the product's class path and
 * every session entry are added under fixed or built keys. The template path for "product_content"
 * is then looked up and displayed.
 */
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;
using System.Web;
using YZS.ViewEngine;
using System.Collections.Generic;
using System.Linq;
using System;

namespace QuameLor.Web.product
{
    public class product_content : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                TplView view = new TplView();
                string dummyPaht = sp.DummyPaht;
                string webPath = sp.WebSiteTemplatePath;
                // TplDirectory is set on the TplView type, not on the instance. Trailing slashes
                // or backslashes are trimmed, then one "/" is added, so "/a/" + "tpl\" becomes
                // "/a/tpl/".
                TplView.TplDirectory = dummyPaht + webPath.TrimEnd('/','\\') + "/";
                QuameLor.TemplateAction.Data.Product templateAction = new QuameLor.TemplateAction.Data.Product();
                templateAction.ProductClassListData_Get();
                view.Assign("Product", templateAction);
                templateAction.ProductClassListData_Get();


                // proId starts as the product id from the request. Further down it is reused to
                // hold the product's class id.
                int proId = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");
                Dictionary<string, QuameLor.Model.Product.Productclass> currentDatas = templateAction.ProductClassListData;
                Dictionary<string, List<QuameLor.Model.Product.Productclass>> currentDatas2 = templateAction.ProductClassListDatas;

                // Replaces the empty model the field started with. Every later assignment reads
                // this instance.
                pimodel = pibll.GetModel(proId);

                if (pimodel == null) {
                    // Response.Redirect with a single argument ends the response, so the code
                    // below does not run for a missing product.
                    Response.Redirect(sp.SiteHttp);
                }

                if (Session["MemberID"] != null)
                {
                    // int.Parse throws if the session value is not numeric.
                    uid = int.Parse(Session["MemberID"].ToString());
                    // The price goes to DiscountedPrice as a double, and the result is converted
                    // back to decimal. It overwrites pro_ShopPrice only on this loaded model.
                    pimodel.pro_ShopPrice = System.Convert.ToDecimal((new QuameLor.TemplateAction.Common()).DiscountedPrice(uid, System.Convert.ToDouble(pimodel.pro_ShopPrice), pimodel.pro_RatingDiscount));
                }



                //查出该产品相册
                view.Assign("ProductAlbumes", templateAction.GetProductAlbumList(pimodel.pro_ID));
                //查出该产品属性
                view.Assign("ProductProperties", templateAction.GetProductPropertyList(pimodel));

                //取水洗标记
                view.Assign("ProductWashType", (new QuameLor.BLL.Product.WashType()).GetAllInfoById(string.IsNullOrEmpty(pimodel.pro_WashType) ? "0" : pimodel.pro_WashType));

                view.Assign("ProductProSizeProperty", templateAction.GetProductProSizePropertyList(pimodel));
                //相关文章
                view.Assign("ProductArticles", templateAction.GetProductCorrelationArticleList(pimodel));

                //查出该产品的最新拍卖信息
                view.Assign("ProductAuction", templateAction.GetProductAuction(pimodel));

                //查出当前配件产品
                view.Assign("ProductIntegratePurchas", templateAction.GetProductIntegratePurchas(pimodel));

                //查出该产品的相关产品
                view.Assign("ProductInfoListCorrelation", templateAction.GetProductCorrelation(pimodel));

                //查询该产品搭配购买的模型
                Dictionary<string, List<QuameLor.Model.Product.ProductInfo>> dic = new Dictionary<string, List<QuameLor.Model.Product.ProductInfo>>();
                // dic is filled through ref with product lists per key. The returned dictionary
                // holds the package models under the same kind of keys, and both are published
                // below.
                Dictionary<string, QuameLor.Model.Product.ProGiftPackage> dic2 = templateAction.GetProductGiftPackage(pimodel, ref dic);
                foreach (var item in dic)
                {
                    view.Assign("ProductInfoListForGiftPackage_" + item.Key.ToString(), item.Value);
                    foreach (var item2 in item.Value)
                    {
                        // Each product in a gift package gets its own property list under its
                        // product id, for example "ProductProperties_id_42".
                        view.Assign("ProductProperties_id_" + item2.pro_ID.ToString(), templateAction.GetProductPropertyList(item2));
                    }
                }

                foreach (var item in dic2)
                {
                    view.Assign("ProductInfoListGiftPackage_" + item.Key.ToString(), item.Value);
                }

                //查询相关Cookies
                view.Assign("ProductInfoListCookies", templateAction.GetProductCookies(""));

                //添加浏览过的产品到Cookies
                templateAction.AddProductCookies("", pimodel);

                //查询同人们还购买了什么
                view.Assign("ProductInfoListBuySame", templateAction.GetProductBuySame(pimodel));

                //查询详细信息
                view.Assign("ProductAskCount", (new QuameLor.BLL.Product.ProductAsk()).GetCounyByPid(pimodel.pro_ID));
                view.Assign("ProductAskReply", templateAction.GetProductAskReply(pimodel, 5));

                //评论
                {
                    QuameLor.Common.DataBase.DataByPage dataPage = new QuameLor.Common.DataBase.DataByPage();
                    // Comments are sorted by isindex descending, then id ascending, 15 per page.
                    // dataPage is passed by ref so GetProductComment can update it.
                    dataPage.OrderBy = " isindex desc,id asc";
                    dataPage.PageSize = 15;

                    view.Assign("ProductComment", templateAction.GetProductComment(pimodel, ref dataPage));
                }

                //订单信息
                view.Assign("ProductOrders", templateAction.GetProductOrders(pimodel.pro_ID));
                view.Assign("ProductInfo", templateAction.GetProductInfo(pimodel));//取前导语，标题
                //产品所属分类
                proId = int.Parse(pimodel.pro_CID);
                // pro_BrandID.Value is read only when the brand id has a value. A
                // missing brand falls back to an empty model, so the template always gets an
                // object.
                view.Assign("ProductBrand", pimodel.pro_BrandID.HasValue ? ((new QuameLor.BLL.Product.ProductBrand()).GetModelID(pimodel.pro_BrandID.Value) ?? new QuameLor.Model.Product.ProductBrand()) : new QuameLor.Model.Product.ProductBrand());
                view.Assign("ShopSetting", (new QuameLor.BLL.SystemInfo.ShopSetting()).GetModel());
                //取得当前所属栏目
                QuameLor.Model.Product.Productclass tempcmodel = currentDatas.Keys.Contains("id_" + proId) ? currentDatas["id_" + proId] : new QuameLor.Model.Product.Productclass();
                // proId becomes 0 when the chosen model's ID differs from the product's class id.
                if (proId != tempcmodel.ID) { proId = 0; }
                view.Assign("QueryProductClass", tempcmodel);
                view.Assign("sp", sp);
                view.Assign("Head_ProductClass_Path", dummyPaht + "product/productclass.aspx");
                string _productClassLevel = "1";
                // Besides exposing each class entry, this finds the key whose entry has
                // tempcmodel's ID. That key is the level path, and it stays "1" when none matches.
                foreach (var item in currentDatas)
                {
                    view.Assign("Head_ProductClass_" + item.Key, item.Value);
                    if (item.Value.ID == tempcmodel.ID) { _productClassLevel = item.Key; }
                }

                view.Assign("QueryProductClass_level", _productClassLevel);
                //取得当前所属路径
                List<string> listNum = _productClassLevel.Split('_').ToList();
                List<QuameLor.Model.Product.Productclass> queryProductClasses = new List<QuameLor.Model.Product.Productclass>();
                while (listNum.Count > 0)
                {
                    queryProductClasses.Add(currentDatas[string.Join("_", listNum.ToArray())]);
                    listNum.RemoveAt(listNum.Count - 1);
                }

                // Reversed so the path runs from the top class down to the product's own class.
                queryProductClasses.Reverse();

                view.Assign("QueryProductClasses", queryProductClasses);
                foreach (var item in currentDatas2)
                {
                    view.Assign("Head_ProductClasses_" + item.Key, item.Value);
                }


                //开始载入全局参数。
                foreach (var item in templateAction.ProductPropertyListDatas)
                {
                    view.Assign("Head_ProductProperty_" + item.Key, item.Value);
                }


                // Every session entry is exposed to the template under its own key name.
                for (int i = 0; i < Session.Keys.Count; i++)
                {
                    view.Assign(Session.Keys[i], Session[i]);
                }

                //读取登录时候的会员等级
                if (Session["MemberGroup"] != null)
                    view.Assign("MemberRank", (new QuameLor.BLL.Member.MemberRank()).GetModel(int.Parse(Session["MemberGroup"].ToString())));

                view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());



                // The template file path comes from the record named "product_content", so
                // changing that record changes which template renders.
                view.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("product_content").WebPagePath, false, true);


            }
        }
        #region 系统参数

        /// <summary>
        /// pibll loads the product model. pimodel starts as an empty model until Page_Load replaces
        /// it. uid stays 0 unless a member id is in session.
        /// </summary>
        QuameLor.BLL.Product.ProductInfo pibll = new QuameLor.BLL.Product.ProductInfo();
        QuameLor.Model.Product.ProductInfo pimodel = new QuameLor.Model.Product.ProductInfo();
        int uid = 0;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        #endregion

    }


}
