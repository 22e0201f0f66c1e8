/*
 * Renders a product's question page and accepts new questions about it, all on the first,
 * non-postback request. The product comes from the q_proId query value; if title and body form
 * fields are posted, a question is saved and the user is redirected to the product page. Otherwise
 * the page gathers the product (with member pricing), paged question replies, related, recently
 * viewed and bought-together lists, the category breadcrumb, header data and every session value,
 * and assigns them to one TplView. It then displays the template registered as "pro_asklist".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using YZS.ViewEngine;
using System.Collections.Generic;
using System.Linq;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using QuameLor.Common.DataBase;
using Productclass = QuameLor.Model.Product.Productclass;

namespace QuameLor.Web.product
{
    public partial class ProductAskList : System.Web.UI.Page
    {
        QuameLor.BLL.Product.ProductInfo pibll = new QuameLor.BLL.Product.ProductInfo();
        QuameLor.Model.Product.ProductInfo pimodel = new QuameLor.Model.Product.ProductInfo();
        /// <summary>
        /// Filled from Session["MemberID"] only when a member is logged in; otherwise it stays 0.
        /// </summary>
        int uid = 0;

        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {

                TplView view = new TplView();// 实例化 模板解析引擎
                //模版所在目录
                string dummy = sp.DummyPaht;
                string webpath = sp.WebSiteTemplatePath;
                // TplDirectory is set on the type, so it applies to every view; trailing slashes
                // are trimmed and a single '/' is added, so "tpl\" and "tpl/" both become "tpl/".
                TplView.TplDirectory = dummy + webpath.TrimEnd('/', '\\') + "/";
                QuameLor.TemplateAction.Data.Product pro = new QuameLor.TemplateAction.Data.Product();
                pro.ProductClassListData_Get();
                view.Assign("Product", pro);

                pro.ProductClassListData_Get();

                //取得查询id
                int pid = PageRequest.GetInt("q_proId");
                Dictionary<string, Productclass> pcld = pro.ProductClassListData;
                Dictionary<string, List<Productclass>> pcld2 = pro.ProductClassListDatas;
                pimodel = pibll.GetModel(pid);

                if (pimodel == null)
                    Script.AlertAndRedirect("问题提交失败[商品代号：" + pid + "]！", sp.SiteHttp);

                string title = PageRequest.GetFormString("txtTitle");
                string body = PageRequest.GetFormString("txtBody");

                // Both fields must be non-blank after trimming; whitespace-only input skips saving
                // and the page renders normally.
                if (!string.IsNullOrEmpty(title.Trim()) && !string.IsNullOrEmpty(body.Trim()))
                {
                    int muid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
                    string muName = QuameLor.Web.UI.MemberInfo.GetMemeberName();

                    QuameLor.Model.Product.ProductAsk model = new QuameLor.Model.Product.ProductAsk();
                    QuameLor.BLL.Product.ProductAsk pa = new QuameLor.BLL.Product.ProductAsk();

                    model.ProId = pid;

                    model.uId = muid;
                    model.userId = muName;

                    model.Title = title;
                    model.Body = body;
                    // The new question starts with zero replies and State 0, matching the
                    // "awaiting review" message shown next.
                    model.CreateDate = System.DateTime.Now;
                    model.replyCount = 0;
                    model.State = 0;
                    pa.Add(model);

                    Script.AlertAndRedirect("问题提交成功，请等待审核！", sp.DummyPaht + "product/product_content.aspx?q_proId=" + pid.ToString());
                }

                if (HttpContext.Current.Session["MemberID"] != null)
                {
                    uid = int.Parse(HttpContext.Current.Session["MemberID"].ToString());
                    pimodel.pro_ShopPrice = Convert.ToDecimal(new QuameLor.TemplateAction.Common().DiscountedPrice(uid, Convert.ToDouble(pimodel.pro_ShopPrice), pimodel.pro_RatingDiscount));
                }

                #region 分页信息
                DataByPage pager = new DataByPage();

                int pagesize = PageRequest.GetInt("pagesize");
                // A missing or zero pagesize reads as 0 and becomes 15; anything below 15 is
                // raised to 15, and larger values are kept.
                if (pagesize < 15)
                    pagesize = 15;

                pager.PageSize = pagesize;
                int pageindex = PageRequest.GetInt("pageindex");
                pager.PageIndex = pageindex;
                #endregion


                // The pager is passed by ref, so the "DataByPage" assigned next is whatever the
                // call leaves in that variable.
                view.Assign("ProductAskReply", pro.GetProductAskReply(pimodel.pro_ID, ref pager));
                view.Assign("DataByPage", pager);

                view.Assign("ProductInfo", pimodel);


                // From here on pid holds the product's category id, not the product id, and it is
                // used for the category lookups below.
                pid = int.Parse(pimodel.pro_CID);

                view.Assign("ProductInfoListCorrelation", pro.GetProductCorrelation(pimodel));
                view.Assign("ProductInfoListCookies", pro.GetProductCookies(string.Empty));
                pro.AddProductCookies(string.Empty, pimodel);
                view.Assign("ProductInfoListBuySame", pro.GetProductBuySame(pimodel));

                Productclass pcm;

                //判断从参数
                pcm = pcld.Keys.Contains("id_" + pid) ? pcld["id_" + pid] : new Productclass();

                //如果参数类型不对 则
                if (pid != pcm.ID)
                    pid = 0;

                view.Assign("QueryProductClass", pcm);

                view.Assign("sp", sp);

                #region 设置头部数据
                //头部 小分类名称
                view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                //所有分类
                string hsn = "1";
                foreach (KeyValuePair<string, Productclass> pk in pcld)
                {
                    view.Assign("Head_ProductClass_" + pk.Key, pk.Value);
                    // hsn ends as the key of the entry whose ID equals the current category; with
                    // no match it stays "1".
                    if (pk.Value.ID == pcm.ID) hsn = pk.Key;

                }
                //当前小分类层级
                view.Assign("QueryProductClass_level", hsn);


                //当前的父ID集合
                List<string> hsn1 = hsn.Split('_').ToList();
                List<Productclass> hsnl = new List<Productclass>();
                // The loop looks up each prefix of the key, longest first; for a key "a_b_c" it
                // adds pcld["a_b_c"], pcld["a_b"] and pcld["a"], and the reverse below puts them
                // in top-level-first order.
                while (hsn1.Count > 0)
                {
                    hsnl.Add(pcld[String.Join("_", hsn1.ToArray())]);
                    hsn1.RemoveAt(hsn1.Count - 1);
                }

                //反转
                hsnl.Reverse();
                //头部 小分类名称 所在层级1级 2级 3级
                view.Assign("QueryProductClasses", hsnl);

                //头部 所有的层级结构
                foreach (KeyValuePair<string, List<Productclass>> pk in pcld2)
                    view.Assign("Head_ProductClasses_" + pk.Key, pk.Value);

                //头部 所有条件数据
                foreach (KeyValuePair<string, List<productproperty>> pk in pro.ProductPropertyListDatas)
                    view.Assign("Head_ProductProperty_" + pk.Key, pk.Value);


                #endregion

                //写入 所有的会话值
                for (int i = 0; i < this.Session.Keys.Count; i++)
                {
                    // Keys[i] and Session[i] use the same index, so each session value is exposed
                    // to the template under its own key name.
                    view.Assign(Session.Keys[i], Session[i]);
                }

                if (Session["MemberGroup"] != null)
                    view.Assign("MemberRank",
                        new QuameLor.BLL.Member.MemberRank().GetModel(Convert.ToInt32(Session["MemberGroup"].ToString())));

                view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());

                // The template file path is looked up by the fixed name "pro_asklist"; rendering
                // happens only after all values above are assigned.
                view.Display((new QuameLor.BLL.SystemInfo.MouldInfo()).GetModelName("pro_asklist").WebPagePath, false, true);
            }
        }
    }
}
