/*
 * Shows a logged-in member's order list and also answers the cancel requests posted from that
 * list. When the form carries an Option and a positive id, the page acts only as an endpoint: it
 * cancels the order if the order belongs to the member and is still awaiting payment, writes "ok"
 * or "err", and ends. Otherwise it builds an upgrade hint from the higher member ranks and the
 * member's total spending, counts the member's successful orders, and loads the member records. It
 * assigns the same product class variables as the home page, renders the order table in GetList,
 * and displays the "me_orderlist" template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;

using QuameLor.Web.UI;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using sp = QuameLor.Web.UI.SysParameter;
using QuameLor.Web.App_DataAccess;

using YZS.ViewEngine;

using QuameLor.BLL.SystemInfo;
using QuameLor.TemplateAction;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.Accessories;

namespace QuameLor.Web.membercenter
{
    public class MemberOrderQuery : System.Web.UI.Page
    {
        /// <summary>
        /// These business and model objects are created once per page instance and shared by
        /// Page_Load and the helper methods.
        /// </summary>
        BLL.Member.MemberAccount meBll = new BLL.Member.MemberAccount();
        Model.Member.MemberAccount meModel = new Model.Member.MemberAccount();
        BLL.Member.MemberRank rBll = new BLL.Member.MemberRank();
        Model.Member.MemberRank rModel = new Model.Member.MemberRank();
        Model.Order.Orders omodel = new Model.Order.Orders();
        BLL.Order.Orders obll = new BLL.Order.Orders();
        sp sp = new sp();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MemberID"] == null)
                Common.WebPage.Script.ParentPageRedirect(sp.DummyPaht + "membercenter/UserLogin.aspx");

            int id = Web.UI.MemberInfo.GetMemeberId();
            string userName = Web.UI.MemberInfo.GetMemeberName();

            // The cancel branch runs only when both Option is non-empty and id is a positive form
            // value. Any Option other than "cancel" ends the response with an empty body.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                string option = Request.Form["Option"].Trim();
                int id1 = PageRequest.GetFormInt("id");
                if (option == "cancel")
                {
                    CancelOrder(id1);
                }
                Response.End();
            }
            else
            {

                meModel = meBll.GetModel(id);

                int groupid = meModel.UserGroup;

                rModel = rBll.GetModel(groupid);
                // GetNextList is given the current rank's Priority, and each rank it returns is
                // listed as an upgrade target. An empty list means the member is already at the
                // top rank.
                List<Model.Member.MemberRank> rs = rBll.GetNextList(rModel.Priority);

                string ss = "升级：";
                // Total spending is summed by member name, not by id.
                decimal expendMoney = obll.GetSumByUserId(Web.UI.MemberInfo.GetMemeberName());
                if (rs.Count == 0)
                {
                    ss = ss + "您目前已经是最高等级会员：" + rModel.Name;
                }
                else
                {

                    for (int i = 0; i < rs.Count; i++)
                    {
                        // The amount still needed is UpgradeMoney minus total spending, for
                        // example 1000 − 300 shows 700.
                        ss = ss + rs[i].Name + "(需消费 <font color=\"#FF0000\">" + (rs[i].UpgradeMoney - expendMoney) + "</font> 元，或一次性消费 <font color=\"#FF0000\">" + rs[i].FastToBe + "</font> 元以上)；";
                    }
                }

                // The count of successful orders is the number of rows OrderCount returns for the
                // 交易成功 status.
                string _orderCount = obll.OrderCount(Web.UI.MemberInfo.GetMemeberName(), (int)OrdersStatusEnum.OrderStatu.交易成功).Rows.Count.ToString();

                BLL.Member.MemberAccount acc = new BLL.Member.MemberAccount();
                BLL.Member.MemberColor color = new BLL.Member.MemberColor();
                BLL.Member.MemberInfo info = new BLL.Member.MemberInfo();
                BLL.Member.MemberRank rank = new BLL.Member.MemberRank();
                BLL.Member.MemberStyle style = new BLL.Member.MemberStyle();

                Model.Member.MemberAccount account = acc.GetModel(id);
                Model.Member.MemberColor daccount = color.GetModelByID(id);
                Model.Member.MemberInfo iaccount = info.GetModel(id);
                // When the account is missing, rank 0 is requested instead of reading UserGroup.
                Model.Member.MemberRank raccount = rank.GetModel(account == null ? 0 : Convert.ToInt32(account.UserGroup));
                Model.Member.MemberStyle saccount = style.GetModelByID(id);

                YZS.ViewEngine.TplView view = new YZS.ViewEngine.TplView();
                // The template folder is built the same way as on the home page, from DummyPaht
                // plus the template path trimmed to one trailing slash.
                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(new char[] { '/', '\\' }) + "/";

                QuameLor.TemplateAction.Data.Product pGetClass = new QuameLor.TemplateAction.Data.Product();

                pGetClass.ProductClassListData_Get();

                view.Assign("Product", pGetClass);

                #region “商品搜索树形结构”当前搜索提交隐藏表单值

                pGetClass.ProductClassListData_Get(); // 用于视图模型输出当前请求的【搜索目录】

                int pQueryclassid = Common.WebPage.PageRequest.GetInt("q_proId");

                var pHead_ProductClass_Id = pGetClass.ProductClassListData;
                var pHead_ProductClass_family = pGetClass.ProductClassListDatas;

                // An unknown q_proId falls back to an empty class.
                Model.Product.Productclass pQueryclass = pHead_ProductClass_Id.Keys.Contains("id_" + pQueryclassid) ? pHead_ProductClass_Id["id_" + pQueryclassid]
                    :
                    new Model.Product.Productclass();

                pQueryclassid = pQueryclass.ID; view.Assign("QueryProductClass", pQueryclass);//【搜索目录当前所属ID】

                view.Assign("sp", sp);//“系统接口数据静天”

                view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");//“商品目录静天路径”

                // 初始为 1 级数据，当前商品搜索对应的目录，1_1_1_1 表示一层当前搜索所属目录的分类，2_1_1_1 表示二层当前搜索所属目录的分类，以此类推...
                string _query_productclass_level = "1";

                // The level key of the current class is the last dictionary key whose value has
                // its ID. It stays "1" if nothing matches.
                foreach (var item in pHead_ProductClass_Id)
                { view.Assign("Head_ProductClass_" + item.Key, item.Value); if (item.Value.ID == pQueryclass.ID) _query_productclass_level = item.Key; }// 用于视图模型输出商品树形搜索的<select>

                view.Assign("QueryProductClass_level", _query_productclass_level);

                var __getproductclasslevel = _query_productclass_level.Split('_').ToList();

                List<Model.Product.Productclass> _query_productclasses = new List<Model.Product.Productclass>(); // 用于视图模型输出商品树形搜索的当前静天所属目录

                // The prefixes of the level key are walked from longest to shortest, for example
                // "3_2" then "3". Each must be a key in the dictionary.
                while (__getproductclasslevel.Count > 0)
                {
                    _query_productclasses.Add(pHead_ProductClass_Id[string.Join("_", __getproductclasslevel.ToArray())]);
                    __getproductclasslevel.RemoveAt(__getproductclasslevel.Count - 1);
                }

                // Reversing puts the path in root-first order.
                _query_productclasses.Reverse();

                view.Assign("QueryProductClasses", _query_productclasses); //【搜索目录反转当前ID的所属家庭】

                foreach (var item in pHead_ProductClass_family) view.Assign("Head_ProductClasses_" + item.Key, item.Value);

                #endregion

                // 纯静天数据使用演示 - 商品属性静天数据引用（当前类客户端浏览器使用的是内存浏览）
                foreach (var item in pGetClass.ProductPropertyListDatas) { view.Assign("Head_ProductProperty_" + item.Key, item.Value); }
                // 纯静天数据使用演示 - 浏览器的Session属性数据的静天 Assign
                for (int i = 0; i < Session.Keys.Count; i++) view.Assign(Session.Keys[i], Session[i]);

                view.Assign("MemberAccount", account);
                view.Assign("MemberColor", daccount);
                view.Assign("MemberInfo", iaccount);
                view.Assign("MemberRank", raccount);
                view.Assign("MemberStyle", saccount);
                view.Assign("UserGroup", ss);
                view.Assign("Now", DateTime.Now);
                view.Assign("OrderCount", _orderCount);
                view.Assign("MoneyCount", expendMoney);
                // The order table arrives as ready HTML, so the template only places it.
                view.Assign("List", GetList());
                view.Assign("QuameLor", new QuameLorDataContext());


                view.Display(new BLL.SystemInfo.MouldInfo().GetModelName("me_orderlist").WebPagePath, false, true);
            }
        }

        /// <summary>
        /// The &amp;&amp; stops at IsMemberOrder. An id that is not found, or that belongs to
        /// another member, writes "err" without reading omodel's status.
        /// </summary>
        protected void CancelOrder(int orderId)
        {
            omodel = obll.GetModel(orderId);
            if (IsMemberOrder(orderId) && omodel.OrderStatus == (int)OrdersStatusEnum.OrderStatu.等待付款)
            {
                // The Id is set again from the requested id before Update.
                omodel.Id = orderId;
                // Only an order in the 等待付款 status can move to 取消交易; every other status gets
                // "err".
                omodel.OrderStatus = (int)OrdersStatusEnum.OrderStatu.取消交易;
                obll.Update(omodel);
                Response.Write("ok");
            }
            else
            {
                Response.Write("err");
            }
        }

        private bool IsMemberOrder(int orderId)
        {
            // The order id is an int, and the member name has single quotes doubled, so O'Neil
            // becomes O''Neil inside the SQL literal.
            string where = "Id=" + orderId.ToString() + " and UserId='" + (Web.UI.MemberInfo.GetMemeberName() ?? string.Empty).Replace("'", "''") + "'";
            DataByPage db = obll.GetListByWhereAndOrder(where, 10, " OrderDate desc");
            bool found = false;
            if (db.DataReader != null)
            {
                using (SqlDataReader sdr = db.DataReader)
                {
                    // Ownership is proven by reading at least one row; the row's contents are not
                    // used.
                    found = sdr != null && sdr.Read();
                }
            }
            // The reader is closed by the using block before the paging object is disposed.
            db.Dispose();
            return found;
        }

        //显示列表
        protected string GetList()
        {
            OrdersStatusEnum statusEnum = new OrdersStatusEnum();
            // Only the current member's orders are listed, newest first, 10 per page.
            string where = "UserId='" + (Web.UI.MemberInfo.GetMemeberName() ?? string.Empty).Replace("'", "''") + "'";
            BLL.Order.Orders bll = new BLL.Order.Orders();

            DataByPage db = bll.GetListByWhereAndOrder(where, 10, " OrderDate desc");

            string htmlDn = string.Empty;
            string url = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append("<table class=\"infobox order mb10\"><caption>订单列表</caption>");
            sb.Append("<tr><th>订单号</th>");
            sb.Append("<th>订单日期</th>");
            sb.Append("<th>订单金额/货款</th>");
            sb.Append("<th>订单状态</th>");
            sb.Append("<th>付款状态</th>");
            sb.Append("<th>物流状态</th>");
            sb.Append("<th>操作</th></tr>");
            // A null reader adds a "no orders" row. A non-null reader with no rows adds no data
            // row at all.
            if (db.DataReader != null)
            {
                using (SqlDataReader sdr = db.DataReader)
                {
                    if (sdr != null)
                        while (sdr.Read())
                        {
                            // The three status columns are parsed as ints and turned into display
                            // text by OrdersStatusEnum.
                            int OrderStatus = int.Parse(sdr["OrderStatus"].ToString());
                            int PaymentStatus = int.Parse(sdr["PaymentStatus"].ToString());
                            int OgisticsStatus = int.Parse(sdr["OgisticsStatus"].ToString());
                            StringBuilder sbDn = new StringBuilder();

                            // The order detail link carries the numeric Id, while the visible text
                            // is OrderId.
                            url = string.Format("{0}?q_orderId={1}", sp.DummyPaht + "membercenter/OrderDetail.aspx", sdr["Id"].ToString());
                            sbDn.Append("<tr>");
                            sbDn.AppendFormat("<td><a href=\"{1}\" target=\"_self\" title=\"查看详情\">{0}</a></td>", sdr["OrderId"].ToString(), url);
                            sbDn.AppendFormat("<td>{0}</td>", DateTime.Parse(sdr["OrderDate"].ToString()).ToShortDateString());
                            // c2 formats FactPrice and TotalPrice as currency with two decimals,
                            // using the current culture.
                            sbDn.AppendFormat("<td>{0} / {1}</td>", string.Format("{0:c2}", sdr["FactPrice"]), string.Format("{0:c2}", sdr["TotalPrice"]));
                            sbDn.AppendFormat("<td>{0}</td>", statusEnum.OrderStatus(OrderStatus));
                            sbDn.AppendFormat("<td>{0}</td>", statusEnum.PaymentStatus(PaymentStatus));
                            sbDn.AppendFormat("<td>{0}</td>", statusEnum.OgisticsStatu(OgisticsStatus));
                            // A cancelled order shows 无效 instead of any actions.
                            if (OrderStatus != (int)OrdersStatusEnum.OrderStatu.取消交易)
                            {
                                string alipay = string.Empty;
                                // The pay link appears only when the order awaits payment and is
                                // unpaid. It passes the OrderId, which the Alipay page reads as
                                // the OrderId query value.
                                if (OrderStatus == (int)OrdersStatusEnum.OrderStatu.等待付款 && PaymentStatus == (int)OrdersStatusEnum.PaymentStatu.未付款)
                                    alipay = "<a id=\"alipay\" href=\"../onlinepayment/alipay?OrderId=" + System.Web.HttpUtility.HtmlEncode(sdr["OrderId"].ToString()) + "\" title=\"立即使用支付宝支付\">马上支付</a><br>";

                                // The cancel link passes the numeric Id, the value the cancel
                                // branch reads as the id form field.
                                sbDn.AppendFormat("<td>" + alipay + "<a href=\"javascript:;\" onclick=\"CancelOrder({0})\">取消订单</a></td>", sdr["Id"].ToString());
                            }
                            else
                            {
                                sbDn.Append("<td>无效</td>");
                            }
                            sbDn.Append("</tr>\n");
                            sb.Append(sbDn.ToString());
                        }
                }
            }
            else
            {
                sb.Append("<tr><th>您暂时没有订单</th></tr>");
            }
            sb.Append("</table>\n");
            // ReceptionToolBar supplies the paging links for the 10-row pages.
            sb.Append("<div class=\"page\">" + db.ReceptionToolBar + "</div>");
            // The paging object is disposed after its toolbar has been read.
            db.Dispose();
            db = null;
            return sb.ToString();
        }
    }
}
