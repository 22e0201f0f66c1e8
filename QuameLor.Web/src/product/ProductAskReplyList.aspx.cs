/*
 * Saves a member's reply to a product question and renders the product's question-and-reply page
 * through a file-based template view. Every request first checks for a question id in the query
 * and a non-empty body in the form; if both are present, it stores the reply with state 0 and
 * alerts and redirects back to the same URL. On the first load, it fetches the product and sends
 * the visitor to the site root if the product is missing or the question id is below 1. It then
 * fills the view with category trees, the paged reply list, related and recently viewed products,
 * and every session value, and displays the "pro_replylist" template.
 */
using System;
using QuameLor.Common.WebPage;
using QuameLor.Model.Member;
using QuameLor.Model.Order;
using QuameLor.Model.Product;
using QuameLor.Model.SystemInfo;
using QuameLor.BLL.Member;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.DataBase;
using QuameLor.TemplateAction.Data;
using YZS.ViewEngine;
using QuameLor.BLL.Order;
using QuameLor.Web.UI;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using System.Collections.Generic;
using System.Linq;
using Productclass = QuameLor.Model.Product.Productclass;


namespace QuameLor.Web.product
{
    public partial class ProductAskReplyList : System.Web.UI.Page
    {
        private QuameLor.BLL.Product.ProductInfo pibll = new QuameLor.BLL.Product.ProductInfo();
        private QuameLor.Model.Product.ProductInfo pimodel = new QuameLor.Model.Product.ProductInfo();
        private int uid = 0;
         private QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {

            string body = PageRequest.GetFormString("txtBody");
            int askId = PageRequest.GetQueryInt("q_askId");
            QuameLor.Model.Product.ProAskReply prModel = new QuameLor.Model.Product.ProAskReply();
            // A reply is saved only when both the question id and the trimmed body are present;
            // otherwise the model carries just the question id for the template.
            if (askId > 0 && !string.IsNullOrEmpty(body.Trim()))
            {
                int uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
                string username = QuameLor.Web.UI.MemberInfo.GetMemeberName();
                prModel.askId = askId;
                prModel.uId = uid;
                prModel.userId = username;
                prModel.Body = body;
                prModel.CreateDate = System.DateTime.Now;
                prModel.State = 0;
                QuameLor.BLL.Product.ProAskReply pabll = new QuameLor.BLL.Product.ProAskReply();
                pabll.Add(prModel);
                // Redirecting to the current URL, query string included, reloads the page with the
                // same product and question.
                QuameLor.Common.WebPage.Script.AlertAndRedirect("回复提交成功，等待审核！", Request.Url.ToString());

            }
            else {
                prModel.askId = askId;
            }
            

            if (!IsPostBack)
            {

                TplView view = new TplView();
                // Trailing slashes or backslashes are trimmed and one "/" is appended, so "skin/"
                // and "skin\" both become "skin/".
                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(@"/\".ToCharArray()) + "/";

                QuameLor.TemplateAction.Data.Product data = new QuameLor.TemplateAction.Data.Product();
                data.ProductClassListData_Get();
                view.Assign("Product", data);
              
                int proId = PageRequest.GetInt("q_proId");
                data.ProductClassListData_Get();
                var td = data.ProductClassListData;
                var tds = data.ProductClassListDatas;

                pimodel = pibll.GetModel(proId);
                // Response.Redirect(string) ends the response, so nothing below runs for a missing
                // product or a question id below 1.
                if (pimodel == null || askId < 1)
                    Response.Redirect(sp.SiteHttp);
                if (System.Web.HttpContext.Current.Session["MemberID"] != null)
                {

                    uid = int.Parse(System.Web.HttpContext.Current.Session["MemberID"].ToString());
                    // For a signed-in member, the view's product carries the price returned by
                    // DiscountedPrice in place of the plain shop price.
                    pimodel.pro_ShopPrice = Convert.ToDecimal(new QuameLor.TemplateAction.Common().DiscountedPrice(uid, Convert.ToDouble(pimodel.pro_ShopPrice), pimodel.pro_RatingDiscount));
                }

                DataByPage datapage = new DataByPage();
                int psize = PageRequest.GetInt("pagesize"); if (psize < 15) psize = 15;
                int pindex = PageRequest.GetInt("pageindex");

                // GetProductAskReply fills datapage through ref, so datapage has to be assigned to
                // the view after this call.
                view.Assign("ProductAskReply", data.GetProductAskReply(proId,ref datapage));
                view.Assign("DataByPage", datapage);
                view.Assign("ProAskReply", prModel);
             
                view.Assign("ProductInfo", pimodel);
                // From here on, proId holds the product's category id, not the product id.
                proId = int.Parse(pimodel.pro_CID);

                view.Assign("ProductInfoListCorrelation", data.GetProductCorrelation(pimodel));
                // The cookie list is read before AddProductCookies adds this product.
                view.Assign("ProductInfoListCookies", data.GetProductCookies(""));
                data.AddProductCookies("", pimodel);
                view.Assign("ProductInfoListBuySame", data.GetProductBuySame(pimodel));

                // When "id_" plus the category id is not in the dictionary, an empty Productclass
                // is used, and its ID no longer matches proId.
                Productclass QueryProductClass = td.Keys.Contains("id_" + proId) ? td["id_" + proId] : new Productclass();
                if (proId != QueryProductClass.ID)
                    proId = 0;
                view.Assign("QueryProductClass", QueryProductClass);

                view.Assign("sp", sp);
                view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                string QueryProductClass_level = "1";
                // Every category entry is exposed to the view, and the key of an entry whose ID
                // matches becomes the level; if several keys match, the last one enumerated wins.
                foreach (var item in td)
                {
                    view.Assign("Head_ProductClass_" + item.Key, item.Value);
                    if (item.Value.ID == QueryProductClass.ID) 
                        QueryProductClass_level = item.Key;
                }
                view.Assign("QueryProductClass_level", QueryProductClass_level);

                // The level key is split on "_" to walk up the tree: for "1_4_7" the loop looks up
                // "1_4_7", then "1_4", then "1", and Reverse puts them in root-first order.
                var QueryProductClasses = QueryProductClass_level.Split('_').ToList();
                var pcList = new List<Productclass>();
                while (QueryProductClasses.Count > 0)
                {
                    pcList.Add(td[string.Join("_", QueryProductClasses.ToArray())]);
                    QueryProductClasses.RemoveAt(QueryProductClasses.Count - 1);
                }
                pcList.Reverse();
                view.Assign("QueryProductClasses", pcList);
                foreach (var pc in tds)
                    view.Assign("Head_ProductClasses_" + pc.Key, pc.Value);
                foreach (var pc in data.ProductPropertyListDatas)
                    view.Assign("Head_ProductProperty_" + pc.Key, pc.Value);
                // Each session entry is passed to the template under its own key.
                for (int i = 0; i < Session.Keys.Count; i++)
                    view.Assign(Session.Keys[i], Session[i]);
                if (Session["MemberGroup"] != null)
                    view.Assign("MemberRank", new QuameLor.BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));
                view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());

                view.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("pro_replylist").WebPagePath, false, true);
            }


        }
    }
}
