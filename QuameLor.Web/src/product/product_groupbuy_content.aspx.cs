/*
 * Shows a product's group-buy page. It reads q_productid, loads that product, and sends the
 * visitor to sp.SiteHttp when no product is found. Otherwise it assigns the product, its
 * integrated-purchase data and the approved member group buys to a TplView. It adds product-class
 * header data and session values, then renders the "product_groupbuy_content" mould. Nothing is
 * rebuilt on postback.
 */
using System;
using System.Collections.Generic;
using QuameLor.Common.WebPage;
using QuameLor.Model.Product;
using QuameLor.BLL.SystemInfo;
using QuameLor.Web.UI;
using YZS.ViewEngine;
using Product = QuameLor.TemplateAction.Data.Product;
namespace QuameLor.Web.product
{
    /// <summary>
    /// 商品的团购：团购信息和审核通过的会员发起的团购，各带在线报名表单（filehandle/onlinesignup_form.ashx）
    /// </summary>
    public class product_groupbuy_content : global::System.Web.UI.Page
    {
        private SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int productid = PageRequest.GetInt("q_productid");
                QuameLor.Model.Product.ProductInfo pimodel = new QuameLor.BLL.Product.ProductInfo().GetModel(productid);
                if (pimodel == null)
                {
                    // Response.Redirect(string) ends the response, so the rendering below does not
                    // run for a missing product.
                    Response.Redirect(sp.SiteHttp);
                }

                TplView view = new TplView();
                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(new[] { '/', '\\' }) + "/";
                Product p = new Product();
                p.ProductClassListData_Get();
                view.Assign("Product", p);
                view.Assign("ProductInfo", pimodel);
                view.Assign("ProductIntegratePurchas", p.GetProductIntegratePurchas(pimodel));
                //审核通过的会员发起的团购
                view.Assign("SendGroupBuyList", new QuameLor.BLL.Product.Product_SendGroupBuyInfo().GetGroupBuyList(productid.ToString()).Select("state=1", "id asc"));

                // This page has no current class, so an empty Productclass fills the slot that the
                // shared header templates read.
                view.Assign("QueryProductClass", new Productclass());
                view.Assign("sp", sp);
                view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                foreach (KeyValuePair<string, List<Productclass>> item in p.ProductClassListDatas)
                    view.Assign("Head_ProductClasses_" + item.Key, item.Value);
                for (int i = 0; i < Session.Keys.Count; i++)
                    view.Assign(Session.Keys[i], Session[i]);
                // MemberRank is assigned only when the session holds a MemberGroup. That value
                // must parse as an int, or int.Parse throws.
                if (Session["MemberGroup"] != null)
                    view.Assign("MemberRank", (new QuameLor.BLL.Member.MemberRank()).GetModel(int.Parse(Session["MemberGroup"].ToString())));

                view.Display(new MouldInfo().GetModelName("product_groupbuy_content").WebPagePath, false, true);
            }
        }
    }
}
