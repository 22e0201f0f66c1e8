/*
 * Renders the member-center "my questions" page through the YZS template engine. Page_Load loads
 * the logged-in member's account, color, info, rank and style records. It fills the view with
 * product-class navigation data, every session value and those models, then adds GetList's HTML
 * and displays the page file registered as "me_askreply". GetList pages through the member's
 * questions with state 1 and builds two table rows per question, linking to the product, the
 * question's replies and all questions on that product, followed by the pager toolbar.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.DataBase;
using YZS.ViewEngine;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.Product;
using QuameLor.BLL.Member;


namespace QuameLor.Web.membercenter
{
    /// <summary>
    /// 会员中心
    /// </summary>
    public class MemberAnswer : System.Web.UI.Page
    {
        /// <summary>
        /// 当前登录会员的 ID
        /// </summary>
        private int uid = 0;
        /// <summary>
        /// Site parameters shared by Page_Load and GetList for the template folder, the picture
        /// host and the URL-rewrite switch.
        /// </summary>
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();

        protected void Page_Load(object sender, EventArgs e)
        {
            // uid is the key for every member lookup below.
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
            QuameLor.BLL.Member.MemberAccount bllMemberAccount = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor bllMemberColor = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo bllMemberInfo = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank bllMemberRank = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle bllMemberStyle = new QuameLor.BLL.Member.MemberStyle();


            QuameLor.Model.Member.MemberAccount smod = bllMemberAccount.GetModel(uid);
            QuameLor.Model.Member.MemberColor cmod = bllMemberColor.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo imod = bllMemberInfo.GetModel(uid);
            // The rank is looked up by the account's UserGroup; when there is no account record,
            // group 0 is used.
            QuameLor.Model.Member.MemberRank rmod = bllMemberRank.GetModel(smod == null ? 0 : Convert.ToInt32(smod.UserGroup));
            QuameLor.Model.Member.MemberStyle tmod = bllMemberStyle.GetModelByID(uid);

            YZS.ViewEngine.TplView view = new YZS.ViewEngine.TplView();
            // TplDirectory is set on the type, not on this view instance: the site template folder
            // under the virtual root with exactly one trailing slash, so both "tpl/" and "tpl\\"
            // become "tpl/".
            TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";
            QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();
            product.ProductClassListData_Get();
            view.Assign("Product", product);
            product.ProductClassListData_Get();
            int proId = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");
            Dictionary<string, QuameLor.Model.Product.Productclass> classDataDictionary = product.ProductClassListData;
            Dictionary<string, List<QuameLor.Model.Product.Productclass>> classDatasDictionary = product.ProductClassListDatas;

            // The class is looked up under the key "id_" plus q_proId; an id with no such entry
            // falls back to a new, empty Productclass.
            QuameLor.Model.Product.Productclass query_productclassModel = classDataDictionary.Keys.Contains("id_" + proId) ? classDataDictionary["id_" + proId] : new QuameLor.Model.Product.Productclass();
            proId = query_productclassModel.ID;
            view.Assign("QueryProductClass", query_productclassModel);
            view.Assign("sp", sp);
            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

            string query_productclassModelLevel = "1";
            // Every class is exposed to the view as Head_ProductClass_<key>. The last key whose
            // class has the queried ID becomes the level; if none matches, the level stays "1".
            foreach (KeyValuePair<string, QuameLor.Model.Product.Productclass> kvp in classDataDictionary)
            {
                view.Assign("Head_ProductClass_" + kvp.Key, kvp.Value);
                if (kvp.Value.ID == query_productclassModel.ID)
                {
                    query_productclassModelLevel = kvp.Key;
                }
            }
            view.Assign("QueryProductClass_level", query_productclassModelLevel);
            var propertyQueryLevel = query_productclassModelLevel.Split('_').ToList();
            //得到一个当前属性的父级别集合
            List<QuameLor.Model.Product.Productclass> queryProductClassList = new List<QuameLor.Model.Product.Productclass>();
            // Walks the level key up to its root: for "1_3_7" it adds the classes at "1_3_7",
            // "1_3" and "1", and the reverse then gives root-first breadcrumbs. Every prefix must
            // exist as a key, or the indexer throws.
            while (propertyQueryLevel.Count > 0)
            {
                queryProductClassList.Add(classDataDictionary[string.Join("_", propertyQueryLevel.ToArray())]);
                propertyQueryLevel.RemoveAt(propertyQueryLevel.Count - 1);
            }
            queryProductClassList.Reverse();
            view.Assign("QueryProductClasses", queryProductClassList); foreach (KeyValuePair<string, List<QuameLor.Model.Product.Productclass>> kvp in classDatasDictionary) view.Assign("Head_ProductClasses_" + kvp.Key, kvp.Value);
            foreach (KeyValuePair<string, List<QuameLor.Model.Product.productproperty>> kvp in product.ProductPropertyListDatas) view.Assign("Head_ProductProperty_" + kvp.Key, kvp.Value);

            // Copies each session entry into the view under its own key, so templates can read
            // session values directly.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                view.Assign(Session.Keys[i], Session[i]);
            }
            view.Assign("MemberAccount", smod);
            view.Assign("MemberColor", cmod);
            view.Assign("MemberInfo", imod);
            view.Assign("MemberRank", rmod);
            view.Assign("MemberStyle", tmod);
            // GetList runs here, so its query finishes before Display renders the page.
            view.Assign("List", GetList());
            view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());//标签linq
           
            MouldInfo bll = new MouldInfo();
            // The page file path comes from the MouldInfo entry named "me_askreply"; the two flags
            // are passed to Display unchanged.
            view.Display(bll.GetModelName("me_askreply").WebPagePath, false, true);
        }


        /// <summary>
        /// 我的提问
        /// </summary>
        /// <returns></returns>
        protected string GetList()
        {
            ProAskReply bll = new ProAskReply();
            ProductAsk bPA = new ProductAsk();
            QuameLor.BLL.Product.ProductInfo bp = new QuameLor.BLL.Product.ProductInfo();
            QuameLor.Model.Product.ProductInfo pmod = new QuameLor.Model.Product.ProductInfo();
            // Limits the list to state-1 questions whose uId equals the current member id,
            // compared as a quoted string.
            string sort = " 1=1 and State=1 and uId = '"+ UI.MemberInfo.GetMemeberId() +"'";
            DataByPage dp = bll.GetList(sort);
            int proId= 0;
            string Url =  "#";
            string Url1 = string.Empty; 
            string Url2 = string.Empty; 
            string Url3 = string.Empty;
            string Url4 = string.Empty;
            StringBuilder row = new StringBuilder();
            row.Append("<table class=\"infobox order mb10\"><caption>我的提问</caption>");
            // A null reader shows a single "no records" row, while a reader with no rows leaves
            // the table with only its caption.
            if (dp.DataReader != null)
            {
                using (SqlDataReader dr = dp.DataReader)
                {
                    while (dr.Read())
                    {
                        // Each question row triggers one product lookup and one question-count
                        // query.
                        proId = Convert.ToInt32(dr["ProId"].ToString());
                        pmod = bp.GetModel(proId);
                        // Url4 leads to the reply list for this question and product; it serves
                        // both the title link and the reply-count link.
                        Url4 = QuameLor.TemplateAction.Common.UrlStr("ProductAskReplyList", "q_askId=" + dr["askId"].ToString() + ";q_proId=" + dr["ProId"], "product/");
                        Url3 = string.Format("回复<font color=\"#A20000\">(<a href=\"{1}\"  style=\"color:#A20000\"  target=\"_blank\">{0}</a>)</font>", dr["replyCount"].ToString(), Url4);
                        Url1 = QuameLor.TemplateAction.Common.UrlStr("ProductAskList", "q_proId=" + dr["ProId"].ToString(), "product/");
                        Url2 = string.Format("此商品全部问答<font color=\"#A20000\">(<a href=\"{0}\"  style=\"color:#A20000\" target=\"_blank\">{1}</a>)</font>",Url1, bPA.GetCounyByPid(proId));                        
                        Url = QuameLor.TemplateAction.Common.UrlStr("product_content", "q_proId=" + proId.ToString(), "product/");
                        row.Append("<tr>\n");
                        // When the product is missing, the image path is just the picture host.
                        row.AppendFormat("<td rowspan=\"2\" style=\"text-align:center;\"><a href=\"{1}\" target=\"_blank\"><img src=\"{0}\" alt=\"\" width=\"68\" height=\"68\" /></a></td>\n",sp.PicHttp+(pmod == null ? string.Empty : pmod.pro_Thumbnail),Url);
                        // Title and userId are HTML-encoded, and the date is inserted as the
                        // reader formats it.
                        row.AppendFormat("<td class=\"question\" colspan=\"2\"><span>(来自：{2}){0}</span>{1}</td>\n",dr["CreateDate"].ToString(), "<a href=\"" + Url4 + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["Title"].ToString()) + "</a>", HttpUtility.HtmlEncode(dr["userId"].ToString()));                        
                        row.Append("</tr>\n");
                        row.Append("<tr>\n");                        
                        row.Append("<td>&nbsp;</td>\n");
                        row.AppendFormat("<td><div class=\"answer\">{0}&nbsp;&nbsp;{1}</div></td>\n", Url3, Url2);                        
                        row.Append("</tr>\n");
                    }
                }
            }
            else
            {
                row.Append("<tr><th>没有相关记录</th></tr>");
            }
            row.Append("</table>\n");
            row.Append("<div class=\"page\">");
            // Picks the pager markup that matches the URL mode: ReceptionToolBar when rewriting is
            // off, ReceptionHtmlToolBar when it is on.
            if (sp.ISRewrite == false)
            {
                row.Append(dp.ReceptionToolBar);

            }
            else
            {
                row.Append(dp.ReceptionHtmlToolBar);

            }
            row.Append("</div>");
            // The pager markup has already been read, so the data object can be disposed here.
            dp.Dispose();
            dp = null;
            return row.ToString();
        }
    }
}
