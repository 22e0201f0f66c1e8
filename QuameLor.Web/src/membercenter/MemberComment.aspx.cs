/*
 * Renders the member-center "my comments" page through the YZS template engine. Page_Load loads
 * the member's account, color, info, rank and style records by id. It fills the view with
 * product-class navigation data, session values and those models, adds GetList's HTML and displays
 * the page registered as "me_mycomment". GetList reads the member's comments with state 1,
 * featured ones first, fills a placeholder template per comment and appends the pager. GetListStar
 * turns each 0–5 score into a row of full and empty star images.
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
using YZS.ViewEngine;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.DataBase;
using QuameLor.Common;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.Member;

namespace QuameLor.Web.membercenter
{
    /// <summary>
    /// 会员中心
    /// </summary>
    public class MemberComment : System.Web.UI.Page
    {
        /// <summary>
        /// 当前登录会员的 ID
        /// </summary>
        private int uid = 0;
        /// <summary>
        /// Site parameters used for the template folder, image paths and the URL-rewrite switch.
        /// </summary>
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();

        protected void Page_Load(object sender, EventArgs e)
        {
            uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
            QuameLor.BLL.Member.MemberAccount bllMemberAccount = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor bllMemberColor = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo bllMemberInfo = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank bllMemberRank = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle bllMemberStyle = new QuameLor.BLL.Member.MemberStyle();


            QuameLor.Model.Member.MemberAccount smod = bllMemberAccount.GetModel(uid);
            QuameLor.Model.Member.MemberColor cmod = bllMemberColor.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo imod = bllMemberInfo.GetModel(uid);
            // The rank is keyed by the account's UserGroup, and group 0 is used when no account
            // record exists.
            QuameLor.Model.Member.MemberRank rmod = bllMemberRank.GetModel(smod == null ? 0 : Convert.ToInt32(smod.UserGroup));
            QuameLor.Model.Member.MemberStyle tmod = bllMemberStyle.GetModelByID(uid);

            YZS.ViewEngine.TplView view = new YZS.ViewEngine.TplView();
            // Set on the type rather than this instance: the template folder under the virtual
            // root with exactly one trailing slash.
            TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";
            QuameLor.TemplateAction.Data.Product product = new QuameLor.TemplateAction.Data.Product();
            product.ProductClassListData_Get();
            view.Assign("Product", product);
            product.ProductClassListData_Get();
            int proId = QuameLor.Common.WebPage.PageRequest.GetInt("q_proId");
            Dictionary<string, QuameLor.Model.Product.Productclass> classDataDictionary = product.ProductClassListData;
            Dictionary<string, List<QuameLor.Model.Product.Productclass>> classDatasDictionary = product.ProductClassListDatas;

            // The key is "id_" plus q_proId; an id with no entry falls back to a new, empty
            // Productclass.
            QuameLor.Model.Product.Productclass query_productclassModel = classDataDictionary.Keys.Contains("id_" + proId) ? classDataDictionary["id_" + proId] : new QuameLor.Model.Product.Productclass();
            proId = query_productclassModel.ID;
            view.Assign("QueryProductClass", query_productclassModel);
            view.Assign("sp", sp);
            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

            string query_productclassModelLevel = "1";
            // Exposes each class as Head_ProductClass_<key>; the last key whose class has the
            // queried ID becomes the level, which otherwise stays "1".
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
            // Builds the parent chain by trimming the last segment each pass: "1_3_7" yields
            // "1_3_7", "1_3" and "1", reversed to root-first. Each prefix must be a key, or the
            // indexer throws.
            while (propertyQueryLevel.Count > 0)
            {
                queryProductClassList.Add(classDataDictionary[string.Join("_", propertyQueryLevel.ToArray())]);
                propertyQueryLevel.RemoveAt(propertyQueryLevel.Count - 1);
            }
            queryProductClassList.Reverse();
            view.Assign("QueryProductClasses", queryProductClassList); foreach (KeyValuePair<string, List<QuameLor.Model.Product.Productclass>> kvp in classDatasDictionary) view.Assign("Head_ProductClasses_" + kvp.Key, kvp.Value);
            foreach (KeyValuePair<string, List<QuameLor.Model.Product.productproperty>> kvp in product.ProductPropertyListDatas) view.Assign("Head_ProductProperty_" + kvp.Key, kvp.Value);

            // Every session entry is exposed to the template under its own key.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                view.Assign(Session.Keys[i], Session[i]);
            }
            view.Assign("MemberAccount", smod);
            view.Assign("MemberColor", cmod);
            view.Assign("MemberInfo", imod);
            view.Assign("MemberRank", rmod);
            view.Assign("MemberStyle", tmod);
            view.Assign("List", GetList());
            view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());//标签linq
            MouldInfo bll = new MouldInfo();

            // Displays the page file registered under "me_mycomment", with GetList's HTML already
            // assigned as "List".
            view.Display(bll.GetModelName("me_mycomment").WebPagePath, false, true);
        }




        /// <summary>
        /// 我的评论
        /// </summary>
        /// <returns></returns>
        protected string GetList()
        {
            // Filter: comments with state 1 and a uid equal to the current member id, inserted as
            // a number.
            string sort = " 1=1 and state=1  and uid=" + UI.MemberInfo.GetMemeberId();
            QuameLor.BLL.Product.ProComment bll = new QuameLor.BLL.Product.ProComment();
            // isindex descending puts featured comments first; within each group, comments follow
            // by ascending id.
            DataByPage dp = bll.GetListByWhereAndOrder(sort, 6," isindex desc,id asc");
            // Template folder with a trailing slash, used for the featured badge image.
            string picpath = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";

            // The per-comment layout uses [#name] placeholders; it is built once here and kept
            // unchanged in modTemplate.
            string mod = @"<div class=""cmt_ctt""><div class=""ctt_l""><p class=""tit""><span class=""tit01"">[#title]</span><span class=""jing"">[#isindex]</span>";
            mod += @"<span class=""tit02"">顾客姓名：[#userid]</span><span class=""tit03"">[#createdate]</span></p><p class=""ctt"">[#body]</p></div>";
            mod += @"<div class=""ctt_r""><ul class=""star_sin""><li>综&nbsp;&nbsp;合：[#compex]</li><li>外&nbsp;&nbsp;观：[#outward]</li>";
            mod += @"<li>舒适度：[#cosy]</li><li>尺&nbsp;&nbsp;码：<font color=""#FF0000"">[#size]</font></li></ul></div></div>";
            string modTemplate = mod;

            StringBuilder row = new StringBuilder();
            row.Append("<table class=\"infobox order mb10\"><caption>我的评论</caption><tr><td>");
            if (dp.DataReader != null)
            {
                using (SqlDataReader dr = dp.DataReader)
                {
                    while (dr.Read())
                    {
                        // Resetting mod each row is required: otherwise the first row's values
                        // would already have replaced the placeholders and every later row would
                        // repeat them.
                        mod = modTemplate;
                        if (mod.IndexOf("[#title]") > -1)
                        {
                            mod = mod.Replace("[#title]", HttpUtility.HtmlEncode(dr["title"].ToString()));
                        }
                        if (mod.IndexOf("[#isindex]") > -1)
                        {
                            // An isindex of "1" shows the featured badge, and any other value
                            // leaves the slot empty.
                            mod = mod.Replace("[#isindex]", dr["isindex"].ToString() == "1" ? "<img src=\"" + picpath + "/images/jing.gif\" alt=\"精品\" />" : "");
                        }
                        if (mod.IndexOf("[#body]") > -1)
                        {
                            mod = mod.Replace("[#body]", HttpUtility.HtmlEncode(dr["body"].ToString()));
                        }
                        if (mod.IndexOf("[#createdate]") > -1)
                        {
                            mod = mod.Replace("[#createdate]", dr["createdate"].ToString());
                        }
                        if (mod.IndexOf("[#userid]") > -1)
                        {
                            string tmpuser = dr["userid"].ToString();
                            mod = mod.Replace("[#userid]", HttpUtility.HtmlEncode(tmpuser.Substring(0, tmpuser.IndexOf('@') + 1)) + "***.***");
                        }
                        if (mod.IndexOf("[#compex]") > -1)
                        {
                            // The score columns must parse as integers; each becomes a star row
                            // through GetListStar.
                            mod = mod.Replace("[#compex]", GetListStar(Convert.ToInt32(dr["compex"].ToString())));
                        }
                        if (mod.IndexOf("[#outward]") > -1)
                        {
                            mod = mod.Replace("[#outward]", GetListStar(Convert.ToInt32(dr["outward"].ToString())));
                        }
                        if (mod.IndexOf("[#cosy]") > -1)
                        {
                            mod = mod.Replace("[#cosy]", GetListStar(Convert.ToInt32(dr["cosy"].ToString())));
                        }
                        if (mod.IndexOf("[#size]") > -1)
                        {
                            string tmpSize = dr["aboutsize"].ToString();
                            // aboutsize 1 shows 偏小 and 2 shows 合适; any other value, including
                            // empty, shows 偏大.
                            if (tmpSize == "1")
                            {
                                tmpSize = "偏小";
                            }
                            else if (tmpSize == "2")
                            {
                                tmpSize = "合适";
                            }
                            else
                            {
                                tmpSize = "偏大";
                            }
                            mod = mod.Replace("[#size]", tmpSize);
                        }
                        row.Append(mod);
                    }
                }
            }
            else
            {
                // A null reader puts the no-records text inside the single table cell.
                row.Append("没有相关记录");
            }
            row.Append("</td></tr></table>\n");
            row.Append("<div class=\"page\">");
            // Uses ReceptionToolBar when rewriting is off and ReceptionHtmlToolBar when it is on,
            // matching the site's URL mode.
            if (sp.ISRewrite == false)
            {
                row.Append(dp.ReceptionToolBar);

            }
            else
            {
                row.Append(dp.ReceptionHtmlToolBar);

            }

            row.Append("</div>");
            dp.Dispose();
            dp = null;
            return row.ToString();
        }

        /// <summary>
        /// 产品评论 设置打几颗星 全角五星
        /// </summary>
        /// <param name="score"></param>
        /// <returns></returns>
        private string GetListStar(int score)
        {
            // Draws score full-star images, then 5 − score empty ones. A score of 3 gives three
            // full and two empty stars, and 0 gives five empty ones. A score above 5 gives that
            // many full stars and no empty ones, because the second loop does not run.
            StringBuilder strQuans = new StringBuilder();
            // No trailing slash is kept here, since each image path adds its own.
            string picpath = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\');
            for (int i = 0; i < score; i++)
            {
                strQuans.Append(@"<img src=""" + picpath + @"/images/list09.gif"" width=""13"" height=""13"" />");
            }
            for (int j = 0; j < 5-score; j++)
            {
                strQuans.Append(@"<img src=""" + picpath + @"/images/list10.gif"" width=""13"" height=""13"" />");
            }
            return strQuans.ToString();
        }
    }
}
