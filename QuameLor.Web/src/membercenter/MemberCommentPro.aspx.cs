/*
 * Renders the member's product-comment page. Page_Load loads the signed-in member's account,
 * color, info, rank and style records by member id. It fills a template view with the shared
 * product-class navigation data, every session value and those member models, then displays the
 * page stored for the mould "me_procomment". GetList supplies the "List" value: an HTML table of
 * the products in the member's orders, where each product links to its detail page, to the
 * comment-posting page and to its full comment list with a count, followed by the pager toolbar of
 * the same paged result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace QuameLor.Web.membercenter
{
    public partial class MemberCommentPro : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the start of Page_Load from the signed-in member and used as the key for every
        /// member lookup below.
        /// </summary>
        int uid = 0;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
            //实例化数据类
            QuameLor.BLL.Member.MemberAccount bll = new QuameLor.BLL.Member.MemberAccount();//会员账户信息
            QuameLor.BLL.Member.MemberColor colorbll = new QuameLor.BLL.Member.MemberColor();//会员牛涂信息
            QuameLor.BLL.Member.MemberInfo infobll = new QuameLor.BLL.Member.MemberInfo();//会员基本信息
            QuameLor.BLL.Member.MemberRank rankbll = new QuameLor.BLL.Member.MemberRank();//会员级别信息
            QuameLor.BLL.Member.MemberStyle stylebll = new QuameLor.BLL.Member.MemberStyle();//会员风格信息
            QuameLor.Model.Member.MemberAccount member = bll.GetModel(uid);
            QuameLor.Model.Member.MemberColor color = colorbll.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo info = infobll.GetModel(uid);
            // The rank is looked up by the account's UserGroup; when no account is found, group 0
            // is passed instead, so the rank lookup always runs.
            QuameLor.Model.Member.MemberRank rank = rankbll.GetModel(member == null ? 0 : Convert.ToInt32(member.UserGroup));
            QuameLor.Model.Member.MemberStyle style = stylebll.GetModelByID(uid);

            //开始数据替换
            YZS.ViewEngine.TplView view = new YZS.ViewEngine.TplView();
            //模板目录
            YZS.ViewEngine.TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";
            //公共数据
            QuameLor.TemplateAction.Data.Product QuameLorProduct = new QuameLor.TemplateAction.Data.Product();
            QuameLorProduct.ProductClassListData_Get();
            view.Assign("Product", QuameLorProduct);
            QuameLorProduct.ProductClassListData_Get();
            int _proId = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");
            var _ProductClassList = QuameLorProduct.ProductClassListData;
            var _ProductClassListe = QuameLorProduct.ProductClassListDatas;
            // Classes are keyed as "id_" plus the id; when q_proId has no such key, an empty
            // Productclass is used and its ID replaces _proId.
            var currenProductClass = _ProductClassList.Keys.Contains(("id_" + _proId.ToString())) ? _ProductClassList[("id_" + _proId.ToString())] : new QuameLor.Model.Product.Productclass();
            _proId = currenProductClass.ID;
            view.Assign("QueryProductClass", currenProductClass);
            view.Assign("sp", sp);
            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            // Defaults to "1"; the loop replaces it with the key of each entry whose ID equals the
            // current class's ID, so the last matching key wins.
            string level = "1";
            foreach (var productclassitem in _ProductClassList)
            {
                view.Assign("Head_ProductClass_" + productclassitem.Key, productclassitem.Value);
                if (productclassitem.Value.ID == currenProductClass.ID)
                    level = productclassitem.Key;
            }
            view.Assign("QueryProductClass_level", level);
            // Builds the breadcrumb by dropping one segment at a time: a level of "1_3_7" looks up
            // "1_3_7", then "1_3", then "1". Reverse then orders the list root first. Every such
            // prefix is expected to be a key in the class list.
            var levelSet = level.Split('_').ToList();
            var currenProductClasss = new List<QuameLor.Model.Product.Productclass>();
            while (levelSet.Count > 0)
            {
                currenProductClasss.Add(_ProductClassList[string.Join("_", levelSet.ToArray())]);
                levelSet.RemoveAt(levelSet.Count - 1);
            }
            currenProductClasss.Reverse();
            view.Assign("QueryProductClasses", currenProductClasss);
            foreach (var productclassitem in _ProductClassListe)
                view.Assign("Head_ProductClasses_" + productclassitem.Key, productclassitem.Value);
            foreach (var item in QuameLorProduct.ProductPropertyListDatas)
                view.Assign("Head_ProductProperty_" + item.Key, item.Value);
            // Every session entry is exposed to the template under its own session key.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                view.Assign(Session.Keys[i], Session[i]);
            }
            view.Assign("MemberAccount", member);
            view.Assign("MemberColor", color);
            view.Assign("MemberInfo", info);
            view.Assign("MemberRank", rank);
            view.Assign("MemberStyle", style);
            view.Assign("List", GetList());
            view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
            // The template file is the page path recorded for the mould named "me_procomment".
            view.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("me_procomment").WebPagePath, false, true);
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        protected string GetList()
        {
            QuameLor.BLL.Product.ProComment pro = new QuameLor.BLL.Product.ProComment();
            QuameLor.BLL.Product.ProductInfo bll = new QuameLor.BLL.Product.ProductInfo();
            // Fetches the ordered products for the current member name as a paged result that
            // carries both an open data reader and the pager HTML.
            QuameLor.Common.DataBase.DataByPage info = bll.GetOrderProductComment(QuameLor.Web.UI.MemberInfo.GetMemeberName());
            int prowid = 0;//产品ID
            string url = "#";//产品详情
            string url1 = string.Empty;//产品评论页
            string txt1 = string.Empty;
            string text = string.Empty;
            string quUrl0 = string.Empty;
            string quUrl = string.Empty;
            System.Text.StringBuilder strsql = new System.Text.StringBuilder();
            strsql.Append("<table class=\"infobox order mb10\"><caption>我的商品</caption>");
            // The "no records" row is written only when the reader is null; a reader with no rows
            // leaves just the caption in the table.
            if (info.DataReader != null)
            {

                using (System.Data.SqlClient.SqlDataReader dr = info.DataReader)
                {
                    if (dr != null)
                        while (dr.Read())
                        {
                            // text stays empty throughout this method, so this test passes for
                            // every row read.
                            if (text.IndexOf("[#list]") == -1)
                            {
                                prowid = Convert.ToInt32(dr["pro_ID"].ToString());
                                quUrl0 = sp.DummyPaht + "membercenter/CommentSend.aspx?q_proId=" + prowid + "";
                                quUrl = string.Format("<font color=\"#A20000\"><a href=\"{0}\"  style=\"color:#A20000\" target=\"_self\">发表评论</a></font>", quUrl0);
                                url1 = QuameLor.TemplateAction.Common.UrlStr("productComment", "q_proId=" + prowid.ToString() + "", "product/");
                                // The count of all comments for this product comes from a separate
                                // GetCounyByPid call for each row.
                                txt1 = string.Format("此商品全部评论<font color=\"#A20000\">(<a href=\"{0}\"  style=\"color:#A20000\" target=\"_blank\">{1}</a>)</font>", url1, pro.GetCounyByPid(prowid));
                                strsql.Append("<tr>\n");
                                // The thumbnail source is sp.PicHttp followed by the stored
                                // pro_Thumbnail path.
                                strsql.AppendFormat("<td rowspan=\"2\" style=\"text-align:center;\"><img src=\"{0}\" alt=\"\" width=\"68\" height=\"68\" /></td>\n", sp.PicHttp + dr["pro_Thumbnail"].ToString(), url);
                                strsql.Append("<td class=\"ask\" colspan=\"2\"><span></span></td>\n");
                                strsql.Append("</tr>\n");
                                strsql.Append("<tr>\n");
                                strsql.Append("<td colspan=\"2\"></td>\n");
                                strsql.Append("</tr>\n");
                                strsql.Append("<tr>\n");
                                // The product detail link is built under sp.DummyPaht with the
                                // same q_proId used for the comment links.
                                url = sp.DummyPaht + "product/product_content.aspx?q_proId=" + prowid.ToString() + "";
                                strsql.AppendFormat("<td class=\"name\"><a href=\"{1}\" target=\"_blank\">{0}</a></td>\n", dr["pro_Name"].ToString(), url);
                                strsql.Append("<td>&nbsp;</td>\n");
                                strsql.AppendFormat("<td><div class=\"answer\">{0}&nbsp;&nbsp;{1}</div></td>\n", quUrl, txt1);
                                strsql.Append("</tr>\n");
                            }
                        }
                }
            }
            else
            {
                strsql.Append("<tr><th>没有相关记录</th></tr>");
            }
            strsql.Append("</table>\n");
            strsql.Append("<div class=\"page\">");
            // Picks the pager markup: ReceptionToolBar when URL rewriting is off,
            // ReceptionHtmlToolBar when it is on.
            if (!sp.ISRewrite)
            {
                strsql.Append(info.ReceptionToolBar);
            }
            else
            {
                strsql.Append(info.ReceptionHtmlToolBar);
            }
            strsql.Append("</div>");
            // The paged result is disposed only after both the rows and the toolbar have been read
            // from it.
            info.Dispose();
            info = null;
            return strsql.ToString();
        }
    }
}
