/*
 * Serves the member center page in two modes, chosen by the posted Option field. An AJAX post
 * asking for a member value gets one session entry back as plain text. Any other request loads the
 * logged-in member's account, color, info, rank and style records. It passes them to a template
 * view together with product category data, session values and system parameters, then renders the
 * "me_main" template. GetOrderListById separately builds a paged HTML order table for a user,
 * using GetOrderType to turn payment codes into labels.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.membercenter
{
    public partial class _default : System.Web.UI.Page
    {
        /// <summary>
        /// Member id of the current visitor, filled from the member session helper in the render
        /// branch of Page_Load.
        /// </summary>
        int uid = 0;
        /// <summary>
        /// Supplies the site's virtual path and template folder, and is also handed to the template
        /// as "sp".
        /// </summary>
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {

            #region 获取ajax传过来的值
            if (!string.IsNullOrEmpty(Request.Form["Option"]))
            {
                string option = Request.Form["Option"].Trim();
                Response.ContentType = "text/plain";
                Response.AddHeader("X-Content-Type-Options", "nosniff");
                // The session key is the option without its first three characters, so
                // "getMemberName" reads Session["MemberName"]. The length check requires something
                // after "getMember". A missing key writes nothing.
                if (option.StartsWith("getMember") && option.Length > 9)
                {
                    if (Session[option.Substring(3)] != null)
                        Response.Write(Session[option.Substring(3)].ToString());
                }

                // Stops page processing so the AJAX caller receives only the plain-text value and
                // no rendered page markup.
                Response.End();
            }
            #endregion 
            else
            {
                #region 个人中心赋值
                uid = Web.UI.MemberInfo.GetMemeberId();
               
                BLL.Member.MemberAccount account = new BLL.Member.MemberAccount();
                BLL.Member.MemberColor color = new BLL.Member.MemberColor();
                BLL.Member.MemberInfo info = new BLL.Member.MemberInfo();
                BLL.Member.MemberRank rank = new BLL.Member.MemberRank();
                BLL.Member.MemberStyle style = new BLL.Member.MemberStyle();

                Model.Member.MemberAccount mAccount = account.GetModel(uid);
                Model.Member.MemberColor mColor = color.GetModelByID(uid);
                Model.Member.MemberInfo mInfo = info.GetModel(uid);
                // Rank is looked up by the account's user group, falling back to id 0 when the
                // member has no account record.
                Model.Member.MemberRank mRank = rank.GetModel(mAccount == null ? 0 : Convert.ToInt32(mAccount.UserGroup));
                Model.Member.MemberStyle mStyle = style.GetModelByID(uid);


                #region 赋模板的值

                var tpl = new YZS.ViewEngine.TplView();
                var webPath = this.sp.DummyPaht;
                var tmpath = this.sp.WebSiteTemplatePath;
                // The template directory is a static setting, so it applies to every TplView.
                // Trailing slashes and backslashes are trimmed and a single "/" is appended, e.g.
                // "/" plus "skin\" gives "/skin/".
                YZS.ViewEngine.TplView.TplDirectory = webPath + @tmpath.TrimEnd('/', '\\') + "/"; //替换模板文件的相对路径
                QuameLor.TemplateAction.Data.Product productList = new QuameLor.TemplateAction.Data.Product();
                productList.ProductClassListData_Get();   //获得所有的栏目
                tpl.Assign("Product", productList);
                productList.ProductClassListData_Get();
                var argProId = PageRequest.GetInt("q_proId");
                var allProductProducts = productList.ProductClassListData;
                var allProduct_Dictionarys = productList.ProductClassListDatas;
                // Category keys here take the form "id_" followed by the id read from the q_proId
                // query value.
                var queryProductsProduct = allProductProducts.ContainsKey("id_" + argProId) ? allProductProducts["id_" + argProId] : new Model.Product.Productclass();   // 根据栏目ID得到相应的栏目对象，如果没有就新建一个空的对象。实现绑定时避免出错
                // argProId becomes the matched category's ID, or the empty object's default ID
                // when nothing matched.
                argProId = queryProductsProduct.ID;
                tpl.Assign("QueryProductClass", queryProductsProduct);
                tpl.Assign("sp", sp);   //系统参数
                tpl.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                #region  给模板文件赋栏目的值
                // Defaults to level "1". The loop below overwrites it with the key of the category
                // whose ID equals the queried one; if several keys match, the last one wins.
                string querylevel = "1";
                foreach (var item in allProductProducts)
                {
                    tpl.Assign("Head_ProductClass_" + item.Key, item.Value);
                    if (item.Value.ID == queryProductsProduct.ID)
                    {
                        querylevel = item.Key;
                    }
                }
                tpl.Assign("QueryProductClass_level", querylevel);
                // Level keys are underscore-joined paths. For "1_3_2" the loop looks up "1_3_2",
                // "1_3" and "1", and the reverse then puts them root first as a breadcrumb. Every
                // prefix must exist as a key, or the dictionary indexer throws.
                var qpList = querylevel.Split('_').ToList();
                var productClassInrock = new List<Model.Product.Productclass>();
                while (qpList.Count > 0)
                {
                    productClassInrock.Add(allProductProducts[string.Join("_", qpList.ToArray())]);
                    qpList.RemoveAt(qpList.Count - 1);
                }
                productClassInrock.Reverse();
                tpl.Assign("QueryProductClasses", productClassInrock);
                foreach (var item in allProduct_Dictionarys)
                {
                    tpl.Assign("Head_ProductClasses_" + item.Key, item.Value);    //将每一级的栏目列表赋给模板文件
                }
                #endregion
                #region  给模板文件赋产品栏目相应的字段
                foreach (var item in productList.ProductPropertyListDatas)
                {
                    tpl.Assign("Head_ProductProperty_" + item.Key, item.Value);    //将产品栏目属性列表赋给模板文件
                }
                #endregion
                #region  赋Session值         
                // Each session entry is exposed to the template under its own key name.
                for (var j = 0; j < Session.Keys.Count; j++)
                {
                    tpl.Assign(Session.Keys[j], Session[j]);
                }

                #endregion
                tpl.Assign("MemberAccount", mAccount);
                tpl.Assign("MemberColor", mColor);
                tpl.Assign("MemberInfo", mInfo);
                tpl.Assign("MemberRank", mRank);
                tpl.Assign("MemberStyle", mStyle);



                tpl.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
                // Renders the page file configured for the mould named "me_main", using the values
                // assigned above.
                tpl.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("me_main").WebPagePath, false, true);
                #endregion

                #endregion
            }
        }
        /// <summary>
        /// Returns the HTML of one page of the user's orders followed by the pager toolbar. The
        /// user id is embedded in a quoted filter with single quotes doubled, and null is treated
        /// as empty.
        /// </summary>
        public string GetOrderListById(string userId)
        {
            QuameLor.BLL.Order.Orders orderBll = new QuameLor.BLL.Order.Orders();
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            QuameLor.Common.DataBase.DataByPage dataPage = orderBll.GetListByPage(" and UserId = '" + (userId ?? string.Empty).Replace("'", "''") + "'");
            int i = 0;
            table.AddHeadCol("", "序号");
            table.AddHeadCol("", "订单编号");
            table.AddHeadCol("", "下单时间");
            table.AddHeadCol("", "收货人");
            table.AddHeadCol("", "支付方式");
            table.AddHeadCol("", "操作");
            // Closes the header row so the data columns start on a new row.
            table.AddRow();
            using (SqlDataReader rd = dataPage.DataReader)
            {
                if (rd != null)
                {
                    while (rd.Read())
                    {
                        string actionUrl = TemplateAction.Common.UrlStr("order_info", "OrderId=" + rd["Id"].ToString(), "membercenter/order/");
                        i += 1;
                        // Row numbers continue across pages: with a page size of 10 on page 3, the
                        // first row shows 21.
                        table.AddCol((dataPage.PageSize * (dataPage.PageIndex - 1) + i).ToString());
                        table.AddCol("<a href=" + actionUrl + ">" + rd["OrderId"].ToString() + "</a>");
                        table.AddCol(rd["OrderDate"].ToString());
                        table.AddCol(rd["ConsigneeRealName"].ToString());
                        table.AddCol(GetOrderType(rd["PaymentType"].ToString()));
                        table.AddCol("&#1769<a href=" + actionUrl + ">查看</a></a>");
                        table.AddRow();
                    }
                }
            }

            string str = table.GetTable() + dataPage.PageToolBar;
            table = null;
            // The page data is disposed only after its reader and toolbar have been consumed.
            dataPage.Dispose();
            dataPage = null;
            orderBll = null;
            return str;
        }
        /// <summary>
        /// Maps payment codes "0", "1" and "2" to prepayment, bank and online payment labels. Any
        /// other code, including null, yields an empty string.
        /// </summary>
        public string GetOrderType(string typeId)
        {
            var reStr = string.Empty;
            switch (typeId)
            {
                case "0":
                    {
                        reStr = "预付款支付";
                        break;
                    }
                case "1":
                    {
                        reStr = "银行支付";
                        break;
                    }
                case "2":
                    {
                        reStr = "在线支付";
                        break;
                    }
            }
            return reStr;
        }
    }
}
