/*
 * Serves the member's favourites page and two small AJAX actions on it. A post with Option=del and
 * an id deletes that favourite only when it belongs to the current member, and a post with AddCart
 * adds a product to the member's favourites if it is not there yet; both reply "ok" or nothing and
 * end the request. Otherwise the page loads the member's account, color, info, rank and style
 * records and the product class tree, copies them and every session value into the template view,
 * and renders the me_faver template, with the favourites table built as HTML by GetList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuameLor.BLL.Accessories;
using YZS.ViewEngine;
using QuameLor.Web.UI;
using QuameLor.BLL.Member;
using QuameLor.BLL.SystemInfo;
using QuameLor.TemplateAction.Data;
using QuameLor.Common.WebPage;
using QuameLor.Model.Product;
using QuameLor.Web.App_DataAccess;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using QuameLor.TemplateAction;
using MemberInfo = QuameLor.Web.UI.MemberInfo;


namespace QuameLor.Web.membercenter
{
    public partial class MemberFavourite : System.Web.UI.Page
    {
        /// <summary>
        /// bll and model are reused across the add path; model is filled only when a new favourite
        /// is added.
        /// </summary>
        Collection bll = new Collection();
        QuameLor.Model.Accessories.Collection model = new QuameLor.Model.Accessories.Collection();
        /// <summary>
        /// uid is the current member id as read from MemberInfo at page load and is used both by
        /// the delete ownership check and by the member record lookups.
        /// </summary>
        int uid = 0;
        SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            uid = MemberInfo.GetMemeberId();


            string option = PageRequest.GetFormString("Option");
            int id = PageRequest.GetFormInt("id");

            // The id is a collection record id; deleting is refused silently when the record
            // belongs to another member, and "ok" is written only when a re-read confirms the row
            // is gone.
            if (option == "del" && id > 0)
            {
                var favourite = bll.GetModelByID(id);
                if (favourite != null && favourite.CollectionUid == uid)
                {
                    bll.Delete(id + "");
                    if (bll.GetModelByID(id) == null)
                        Response.Write("ok");
                }
                Response.End();
            }

            // AddCart carries a product id; the first lookup makes a repeated add a no-op, and the
            // second makes the reply "ok" whenever the favourite exists afterwards, including when
            // it already existed.
            int addCart = PageRequest.GetFormInt("AddCart");
            if (addCart > 0)
            {
                if (bll.GetModelByID(addCart, MemberInfo.GetMemeberId()) == null)
                {
                    model.CollectionDate = DateTime.Now;
                    model.CollectionId = addCart;
                    model.CollectionName = MemberInfo.GetMemeberName();
                    model.CollectionUid = MemberInfo.GetMemeberId();
                    // CollectionType 1 is the only type written by this page.
                    model.CollectionType = 1;
                    bll.Add(model);
                }
                if (bll.GetModelByID(addCart, MemberInfo.GetMemeberId()) != null)
                    Response.Write("ok");
                Response.End();
            }

            MemberAccount bllMemberAccount = new MemberAccount();
            MemberColor bllMemberColor = new MemberColor();
            QuameLor.BLL.Member.MemberInfo bllMemberInfo = new QuameLor.BLL.Member.MemberInfo();
            MemberRank bllMemberRank = new MemberRank();
            MemberStyle bllMemberStyle = new MemberStyle();
            var memberAccount = bllMemberAccount.GetModel(uid);
            var memberColor = bllMemberColor.GetModelByID(uid);
            var memberInfo = bllMemberInfo.GetModel(uid);
            // With no account record the rank is looked up with group 0.
            var memberRank = bllMemberRank.GetModel(memberAccount == null ? 0 : Convert.ToInt32(memberAccount.UserGroup));
            var memberStyle = bllMemberStyle.GetModelByID(uid);


            TplView tplView = new TplView();

            // TplDirectory is set through the type, not the instance, so the template directory is
            // shared state that every request sets again before rendering.
            TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(new char[] { '/', '\\' }) + "/";//设置视图模板路径

            QuameLor.TemplateAction.Data.Product Product = new QuameLor.TemplateAction.Data.Product();
            Product.ProductClassListData_Get();
            tplView.Assign("Product", Product);

            Product.ProductClassListData_Get();
            int Q_proId = PageRequest.GetInt("q_proId");
            var productclassHeaderList = Product.ProductClassListData;
            var productclassHeaderLists = Product.ProductClassListDatas;
            // An unknown or missing q_proId falls back to a new Productclass, and Q_proId is then
            // replaced by that class's ID.
            var QueryProductClass = productclassHeaderList.Keys.Contains("id_" + Q_proId) ? productclassHeaderList["id_" + Q_proId] : new QuameLor.Model.Product.Productclass();
            Q_proId = QueryProductClass.ID;
            tplView.Assign("QueryProductClass", QueryProductClass);
            tplView.Assign("sp", sp);


            tplView.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            string QueryProductClass_level = "1";
            // Every class entry is exposed to the template as Head_ProductClass_ plus its key; the
            // level keeps the last key whose class has the queried ID, and stays "1" when none
            // does.
            foreach (KeyValuePair<string, Productclass> item in productclassHeaderList)
            {
                tplView.Assign("Head_ProductClass_" + item.Key, item.Value);
                //给层级赋值
                if (item.Value.ID == QueryProductClass.ID)
                    QueryProductClass_level = item.Key;

            }

            tplView.Assign("QueryProductClass_level", QueryProductClass_level);
            //赋值查询此账号的分类以及所有下级分类
            List<string> productClassLevel = QueryProductClass_level.Split('_').ToList();
            List<Productclass> queryClasses = new List<Productclass>();
            // The level key is walked from leaf to root by dropping its last underscore part; for
            // example "1_3_7" collects the keys "1_3_7", "1_3" and "1", so every such prefix must
            // exist as a key.
            while (productClassLevel.Count > 0)
            {
                queryClasses.Add(productclassHeaderList[string.Join("_", productClassLevel.ToArray())]);
                productClassLevel.RemoveAt(productClassLevel.Count - 1);
            }
            // Reversing gives root-first order, so "1_3_7" yields the classes for "1", "1_3",
            // "1_3_7".
            queryClasses.Reverse();
            tplView.Assign("QueryProductClasses", queryClasses);
            foreach (KeyValuePair<string, List<Productclass>> item in productclassHeaderLists)
                tplView.Assign("Head_ProductClasses_" + item.Key, item.Value);

            foreach (KeyValuePair<string, List<productproperty>> item in Product.ProductPropertyListDatas)
                tplView.Assign("Head_ProductProperty_" + item.Key, item.Value);

            // Every session entry is handed to the template under its own key, so values such as
            // MemberID and MemberName set at login are available there.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                tplView.Assign(Session.Keys[i], Session[i]);
            }

            tplView.Assign("MemberAccount", memberAccount);//判断会员登陆信息
            tplView.Assign("MemberColor", memberColor);//会员颜色信息
            tplView.Assign("MemberInfo", memberInfo);//会员信息
            tplView.Assign("MemberRank", memberRank);//会员级别
            tplView.Assign("MemberStyle", memberStyle);//会员样式

            tplView.Assign("List", GetList());
            tplView.Assign("QuameLor", new QuameLorDataContext());
            // Rendering happens last, after every Assign call, using the page path registered for
            // the me_faver template.
            tplView.Display(new MouldInfo().GetModelName("me_faver").WebPagePath, false, true);
        }

        /// <summary>
        /// 生成列表
        /// </summary>
        /// <returns>列表html</returns>
        protected string GetList()
        {
            // The filter restricts the list to rows whose collectionuid equals the current member
            // id; the id is an integer turned into text.
            string SqlWhere = " 1=1 and collectionuid = '" + MemberInfo.GetMemeberId().ToString() + "'";

            Collection collection = new Collection();

            DataByPage dp = collection.GetList(SqlWhere);
            string url = string.Empty;

            string strAddURL = "#";

            StringBuilder htmlstr = new StringBuilder();
            htmlstr.Append("<table class=\"infobox order mb10\"><caption>收藏商品列表</caption>");
            // A null DataReader gives a single "no records" row; a reader with no rows gives only
            // the header row.
            if (dp.DataReader != null)
            {

                using (SqlDataReader Sdr = dp.DataReader)
                {
                    htmlstr.Append("<tr><th>商品图片</th>");
                    htmlstr.Append("<th>商品名称</th>");
                    htmlstr.Append("<th>放入时间</th>");
                    htmlstr.Append("<th>单价</th>");
                    htmlstr.Append("<th class=\"th5\">操作</th></tr>");


                    if (Sdr != null) while (Sdr.Read())
                        {
                            // The product link is built from the favourite's collectionid, and
                            // both the name and the buy link use it.
                            strAddURL = TemplateAction.Common.UrlStr("product_content", "q_proId=" + Sdr["collectionid"].ToString(), "product/");
                            htmlstr.Append(string.Format("<tr>\n"));
                            htmlstr.Append(string.Format("<td><img src=\"{0}\" style=\"height:72px; width:53px;\" /></td>\n", sp.PicHttp + Sdr["proThumbnail"].ToString()));
                            htmlstr.Append(string.Format("<td><a href=\"{1}\" target=\"_blank\">{0}</a></td>\n", Sdr["proName"].ToString(), strAddURL));
                            htmlstr.Append(string.Format("<td>{0}</td>\n", Sdr["collectiondate"].ToString()));
                            htmlstr.Append(string.Format("<td>{0}</td>\n", Sdr["Price"].ToString()));
                            // The delete link passes the favourite's own id, which is the id the
                            // Option=del post in Page_Load checks for ownership.
                            htmlstr.Append(string.Format("<td><a href=\"{1}\" target=\"_blank\">[购买]</a>&nbsp;&nbsp;&nbsp;<a href=\"javascript:;\" onclick=\"Del({0}, this)\">[删除]</a></td>\n", Sdr["id"].ToString(), strAddURL));
                            htmlstr.Append("</tr>\n");
                        }
                }
            }
            else
            {
                htmlstr.Append("<tr><th>没有相关记录</th></tr>");
            }

            htmlstr.Append("</table>\n");
            htmlstr.Append("<div class=\"page\">");
            // The pager HTML is the plain toolbar, or the rewritten-URL toolbar when sp.ISRewrite
            // is set.
            if (!sp.ISRewrite)
            {
                htmlstr.Append(dp.ReceptionToolBar);
            }
            else
            {
                htmlstr.Append(dp.ReceptionHtmlToolBar);
            }
            htmlstr.Append("</div>");

            // dp is disposed after the pager HTML is read, because the toolbars come from it.
            dp.Dispose();
            dp = null;

            return htmlstr.ToString();
        }
    }
}
