/*
 * Shows a signed-in member the product questions they have asked, through the "me_ask" template.
 * Page_Load reads the member's account, colour, info, rank and style records using the id from
 * MemberInfo.GetMemeberId. It loads product-class data and the header breadcrumb, then assigns
 * these together with all session values to the view. GetList produces the questions as a finished
 * HTML table plus a paging bar, which is passed to the template as "List". GetList runs on every
 * request, because there is no IsPostBack check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using YZS.ViewEngine;
using YZS.ViewEngine.Framework;
using QuameLor.Web.UI;
using QuameLor.BLL.Product;
using QuameLor.BLL.Member;
using System.Data.SqlClient;
using QuameLor.Model.Member;
using QuameLor.Model.Product;
using QuameLor.BLL.SystemInfo;
using Productclass = QuameLor.Model.Product.Productclass;

namespace QuameLor.Web.membercenter
{
    public class MemberQuestion : Page
    {
        private int uid = 0;//用户id
        private SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            // uid drives every member lookup below; the same id is read again inside GetList.
            uid =QuameLor.Web.UI.MemberInfo.GetMemeberId();

            //会员相关数据分配
            QuameLor.BLL.Member.MemberAccount memberAccountBll = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor memberColorBll = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo memberInfoBll = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank memberRankBll = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle memberStyleBll = new QuameLor.BLL.Member.MemberStyle();
            QuameLor.Model.Member.MemberAccount memberAccount = memberAccountBll.GetModel(uid);
            QuameLor.Model.Member.MemberColor memberColor = memberColorBll.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo memberInfo = memberInfoBll.GetModel(uid);
            // The rank is looked up by the account's UserGroup. When no account exists, id 0 is
            // passed instead, so no null dereference happens here.
            QuameLor.Model.Member.MemberRank memberRank = memberRankBll.GetModel(memberAccount == null ? 0 : Convert.ToInt32(memberAccount.UserGroup));
            QuameLor.Model.Member.MemberStyle memberStyle = memberStyleBll.GetModelByID(uid);
            //初始化模板引擎
            TplView view = new TplView();

            //网站模板路径
            TplView.TplDirectory = (sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(new char[] { '/', '\\' }) + "/");

            //初始化数据
           TemplateAction.Data.Product action=new  TemplateAction.Data.Product();
            action.ProductClassListData_Get();
            view.Assign("Product", action);
            action.ProductClassListData_Get();
            var q_proId = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");

            var ProductClassListData = action.ProductClassListData;
            var ProductClassListDatas = action.ProductClassListDatas;
            // A missing or unknown q_proId falls back to an empty Productclass instead of
            // throwing.
            Productclass qproductclass = ProductClassListData.Keys.Contains("id_" + q_proId) ? ProductClassListData["id_" + q_proId] : new Productclass();
            q_proId = qproductclass.ID;
            view.Assign("QueryProductClass", qproductclass);
            view.Assign("sp", sp);
            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            // The level key stays "1" unless an entry's ID matches the selected class; the last
            // matching key wins.
            var level = "1";
            foreach (var item in ProductClassListData)
            {
                view.Assign("Head_ProductClass_" + item.Key, item.Value);
                if (item.Value.ID == qproductclass.ID)
                    level = item.Key;
            }
            view.Assign("QueryProductClass_level", level);
            var queryProductClasses = level.Split('_').ToList();
            var list = new List<Productclass>();
            // Each pass takes the longest remaining prefix of the level key. For example, "2_5"
            // gives "2_5", then "2". Every prefix must be present in ProductClassListData, or the
            // indexer throws.
            while (queryProductClasses.Count > 0)
            {
                list.Add(ProductClassListData[string.Join("_", queryProductClasses.ToArray())]);
                queryProductClasses.RemoveAt(queryProductClasses.Count - 1);
            }
            // Reversing the list puts the root class first, ready for breadcrumb display.
            list.Reverse();
            view.Assign("QueryProductClasses", list);
            foreach (var item in ProductClassListDatas)
                view.Assign("Head_ProductClasses_" + item.Key, item.Value);
            foreach (var item in action.ProductPropertyListDatas)
                view.Assign("Head_ProductProperty_" + item.Key, item.Value);


            // Session keys and values are paired by position, so each template variable carries
            // its session key's name.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                view.Assign(Session.Keys[i], Session[i]);
            }
            view.Assign("MemberAccount", memberAccount);
            view.Assign("MemberColor", memberColor);
            view.Assign("MemberInfo", memberInfo);
            view.Assign("MemberRank", memberRank);
            view.Assign("MemberStyle", memberStyle);
            // GetList runs here, before Display, so its database work and HTML are complete when
            // the template renders.
            view.Assign("List", GetList());
            view.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
            //通过子模板来指定页面地址
            view.Display(new MouldInfo().GetModelName("me_ask").WebPagePath, false, true);
        }
        //获取列表
        protected string GetList()
        {
            QuameLor.BLL.Product.ProductAsk productAsk = new QuameLor.BLL.Product.ProductAsk();
            // The filter keeps only rows with State=1 belonging to the current member, whose id is
            // read again from MemberInfo.
            string strWhere = " 1=1 and State=1 and uId = '" + QuameLor.Web.UI.MemberInfo.GetMemeberId() + "'";
            QuameLor.Common.DataBase.DataByPage dap = productAsk.GetList(strWhere);
            var proId = 0;
            var proNameUrl = "#";
            var uAskUrl = string.Empty;
            var proNameUAsk = string.Empty;
            var yReplyUrl = string.Empty;
            var yReply = string.Empty;
            StringBuilder pStr = new StringBuilder();
            //分配条目
            pStr.Append("<table class=\"infobox order mb10\"><caption>我的提问</caption>");
            // A null reader produces a single "no records" row. A reader that opens but yields no
            // rows leaves the table with only its caption.
            if (dap.DataReader != null)
                using (SqlDataReader drP = dap.DataReader)
                {
                    while (drP.Read())
                    {

                        proId = Convert.ToInt32(drP["ProId"].ToString());
                        // The reply link carries two query values separated by ";", the ask id and
                        // the product id, under the "product/" path.
                        yReplyUrl =TemplateAction.Common.UrlStr( "ProductAskReplyList","q_askId="+ drP["id"].ToString()+";q_proId="+drP["ProId"],"product/");
                        yReply = string.Format("回复<font color=\"#A20000\">(<a href=\"{1}\"  style=\"color:#A20000\" target=\"_blank\">{0}</a>)</font>", drP["replyCount"].ToString(), yReplyUrl);
                        uAskUrl = TemplateAction.Common.UrlStr("ProductAskList", "q_proId=" + drP["ProId"].ToString(), "product/");
                     
                        // GetCounyByPid is called once per row, so each row costs an extra query
                        // for the product's total question count.
                        proNameUAsk = string.Format("此商品全部问答<font color=\"#A20000\">(<a href=\"{0}\"  style=\"color:#A20000\" target=\"_blank\">{1}</a>)</font>", uAskUrl, productAsk.GetCounyByPid(proId));

                        pStr.Append("<tr>\n");
                        pStr.AppendFormat("<td rowspan=\"2\" style=\"text-align:center;\"><img src=\"{0}\" alt=\"\" width=\"68\" height=\"68\" /></td>\n", sp.PicHttp + drP["proThumbnail"].ToString(), proNameUrl);
                        // Title and Body go through HtmlEncode before being placed in the markup;
                        // the date and reply count are inserted as read.
                        pStr.AppendFormat("<td class=\"ask\" colspan=\"2\"><span>{0}</span>{1}</td>\n", drP["CreateDate"].ToString(), "<a href=\"" + yReplyUrl + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(drP["Title"].ToString()) + "</a>");
                        pStr.Append("</tr>\n");
                        pStr.Append("<tr>\n");
                        pStr.AppendFormat("<td colspan=\"2\">{0}</td>\n", HttpUtility.HtmlEncode(drP["Body"].ToString()));
                        pStr.Append("</tr>\n");
                        pStr.Append("<tr>\n");
                        // The product link is rebuilt per row from proId, just before the
                        // product-name cell that uses it.
                        proNameUrl =TemplateAction.Common.UrlStr("product_content", "q_proId=" + proId.ToString(),"product/");
                        pStr.AppendFormat("<td class=\"name\"><a href=\"{1}\" target=\"_blank\">{0}</a></td>\n", drP["proName"].ToString(), proNameUrl);
                        pStr.Append("<td>&nbsp;</td>\n");
                        pStr.AppendFormat("<td><div class=\"answer\">{0}&nbsp;&nbsp;{1}</div></td>\n", yReply, proNameUAsk);
                        pStr.Append("</tr>\n");
                    }
                }
            else
            {
                pStr.Append("<tr><th>没有相关记录</th></tr>");
            }
            pStr.Append("</table>\n");
            pStr.Append("<div class=\"page\">");
            // When sp.ISRewrite is true the HTML toolbar is used; otherwise ReceptionToolBar is
            // used. Both come from the same paged result.
            if (!sp.ISRewrite)
            {
                pStr.Append(dap.ReceptionToolBar);
            }
            else
            {
                pStr.Append(dap.ReceptionHtmlToolBar);
            }
            pStr.Append("</div>");
            // The reader was already disposed by the using block; this also disposes the paging
            // object itself.
            dap.Dispose();
            dap = null;
            return pStr.ToString();
        }
    }
}
