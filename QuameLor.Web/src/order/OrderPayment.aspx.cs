/*
 * Builds the order payment step of checkout for a member or a guest, and renders it through a
 * template view. Page_Load works out who is shopping: a logged-in member ID, or a guest key made
 * from host name plus MAC address. It moves any guest cart to the member, and forwards to
 * OrderComplete once address, delivery and payment choices are posted. Otherwise it fills the
 * template with product-class data, session values, member models and the cart. It then adds HTML
 * fragments from address(), deliver() and TerraceManage(), which read the address and deliver
 * query values and redirect back a step when these are invalid. GetShoppingCart loads cart rows
 * and gift sub-rows into instance fields holding totals and the member discount, so those fields
 * are only meaningful after it runs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace QuameLor.Web.order
{
    public partial class OrderPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Member ID from the session, left at 0 for guests; address() and the discount step both
        /// test it against 0.
        /// </summary>
        int uid = 0;
        /// <summary>
        /// Member name for logged-in users, or the host-name-plus-MAC key for guests; used as the
        /// cart owner in SQL filters.
        /// </summary>
        string userid=string.Empty;
        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        /// <summary>
        /// Undiscounted integral total, copied from sumintegral at the end of GetShoppingCart.
        /// </summary>
        int PAI = 0;
        /// <summary>
        /// Member rank discount as a multiplier; a value of 0 or less leaves the total
        /// undiscounted.
        /// </summary>
        decimal Discount = 0;
        decimal DiscountPrice = 0;//会员可以优惠的金额
        decimal ProPrice = 0;//商品价格（不加优惠力度）
        QuameLor.Model.Product.Deliver deliverModel = null;//配送方式

        /// <summary>
        /// Running totals rebuilt by every GetShoppingCart call; sumprice ends discounted for
        /// members, sumintegral does not.
        /// </summary>
        decimal sumprice = 0;
        int sumintegral = 0;
        QuameLor.Model.SystemInfo.ShopSetting ss = new QuameLor.BLL.SystemInfo.ShopSetting().GetModel();

        /// <summary>
        /// Supplies the host name and MAC address that form the guest cart key.
        /// </summary>
        QuameLor.Common.RandomUser ru = new QuameLor.Common.RandomUser();

        protected void Page_Load(object sender, EventArgs e)
        {
            //判断会员身份
            if (Session["MemberID"] != null)
            {
                // Runs only when the session holds MemberID; every other path keeps uid at 0.
                uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
               
                userid = QuameLor.Web.UI.MemberInfo.GetMemeberName();

                //将非会员购物车信息转到会员名下
                string vid = ru.GetHostName() + ru.GetMacAddress();//用来判断非用户购物车
                // This call also recomputes the total fields for the guest cart, but the later
                // GetShoppingCart(userid) call overwrites them before they reach the template.
                if (GetShoppingCart(vid).Count > 0)
                    new QuameLor.BLL.Order.CardShopping().Amend(vid, "userid", userid);
            }
            else
            {
                // Guests are identified by machine, so a guest cart is tied to the host name and
                // MAC address rather than to an account.
                userid = ru.GetHostName() + ru.GetMacAddress();
            }
            // A value of -1 is skipped, so a posted date selection is stored only when the form
            // actually carries it.
            if (QuameLor.Common.WebPage.PageRequest.GetFormInt("dateselect") != -1)
                Session["dateselect"] = QuameLor.Common.WebPage.PageRequest.GetFormInt("dateselect");
            int addressId = QuameLor.Common.WebPage.PageRequest.GetFormInt("address");
            int deliverId = QuameLor.Common.WebPage.PageRequest.GetFormInt("deliver");
            int terraceId = QuameLor.Common.WebPage.PageRequest.GetFormInt("terrace");
            // All three IDs come from the hidden inputs and radio buttons this page renders. Only
            // a post with every one of them positive moves on to OrderComplete, and
            // Response.Redirect ends the response here.
            if (addressId > 0 && deliverId > 0 && terraceId > 0)
            {
                Response.Redirect("OrderComplete.aspx?address=" + addressId.ToString() + "&deliver=" + deliverId.ToString() + "&terrace=" + terraceId.ToString() + "");
            }

            //实例化数据库访问类
            QuameLor.BLL.Member.MemberAccount bll = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor colorbll = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo infobll = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank rankbll = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle stylebll = new QuameLor.BLL.Member.MemberStyle();
            // With uid 0 for guests, these lookups run with ID 0. The rank falls back to group 0
            // when there is no account.
            QuameLor.Model.Member.MemberAccount member = bll.GetModel(uid);
            QuameLor.Model.Member.MemberColor color = colorbll.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo info = infobll.GetModel(uid);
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
            // Product classes are keyed as "id_" plus the class ID. An unknown or missing q_proId
            // falls back to an empty class, whose ID then replaces _proId.
            var currenProductClass = _ProductClassList.Keys.Contains(("id_" + _proId.ToString())) ? _ProductClassList[("id_" + _proId.ToString())] : new QuameLor.Model.Product.Productclass();
            _proId = currenProductClass.ID;
            view.Assign("QueryProductClass", currenProductClass);
            view.Assign("sp", sp);
            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            // Stays "1" unless the loop below finds a key whose class ID equals the current class
            // ID.
            string level = "1";
            foreach (var productclassitem in _ProductClassList)
            {
                view.Assign("Head_ProductClass_" + productclassitem.Key, productclassitem.Value);
                if (productclassitem.Value.ID == currenProductClass.ID)
                    level = productclassitem.Key;
            }
            view.Assign("QueryProductClass_level", level);
            // Builds the ancestor chain by cutting the last "_" segment off the key each pass. For
            // a key "a_b_c" it looks up "a_b_c", then "a_b", then "a", and the Reverse afterwards
            // orders them root first. Each prefix must exist as a key, since the dictionary
            // indexer is used.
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
            // Exposes every session value to the template under its own session key, including
            // MemberID and dateselect.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                view.Assign(Session.Keys[i], Session[i]);
            }
            if (Session["MemberGroup"] != null)
                view.Assign("MemberRank", new QuameLor.BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));
            view.Assign("MemberAccount", member);
            view.Assign("MemberColor", color);
            view.Assign("MemberInfo", info);
            view.Assign("MemberRank", rank);
            view.Assign("MemberStyle", style);
            // Must run before the next two lines, because it is what sets sumprice and sumintegral
            // for the current user's cart.
            view.Assign("ShoppingCart", GetShoppingCart(userid));
            view.Assign("SumPrice", sumprice);
            view.Assign("SumIntegral", sumintegral);
            // Order matters: address() and deliver() redirect on bad input, and TerraceManage
            // reads the delivery record without a null check. It therefore relies on deliver()
            // having already ended the response when that record is missing.
            view.Assign("Address", address());
            view.Assign("Deliver", deliver());
            view.Assign("PaymentTerrace", TerraceManage());
            view.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
            // Renders the template registered under "pro_orderpayment" with everything assigned
            // above.
            view.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("pro_orderpayment").WebPagePath, true);
        }
        public string address()
        {
            // Reads the address ID from the query string, while Page_Load's forwarding check reads
            // the posted form field of the same name.
            QuameLor.Model.Member.ReceAddress re = new QuameLor.BLL.Member.ReceAddress().GetModelByID(QuameLor.Common.WebPage.PageRequest.GetQueryInt("address"));
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            // The address must exist, be non-empty and belong to the current uid. For guests (uid
            // 0) its stored UserId must also equal the machine key, so one guest cannot show
            // another's address.
            if (re != null && !string.IsNullOrEmpty(re.Address) && re.UID == uid && (uid != 0 || re.UserId == userid))
            {

                str.Append("<table width=\"99%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
                str.Append("<tr><th>收货人</th><th>收货地址</th><th>邮政编码</th><th>固定电话</th><th>手机</th></tr>");

                str.Append("<tr>");
                str.Append("<td>" + HttpUtility.HtmlEncode(re.UserName) + "</td>");

                str.Append("<td>" + new QuameLor.TemplateAction.Data.ShoppingCart().GetAddress(re.Province, re.City, re.Borough, " - ") + "<br>" + HttpUtility.HtmlEncode(re.Address) + "</td>");
                str.Append("<td>" + HttpUtility.HtmlEncode(re.Zip) + "</td>");
                str.Append("<td>" + HttpUtility.HtmlEncode(re.Phone)+ "</td>");
                str.Append("<td>" + HttpUtility.HtmlEncode(re.Mobile)+ "</td>");
                str.Append("</tr>");
                str.Append("</table>");
                // This hidden field posts the address back as the "address" form value that
                // Page_Load checks before forwarding.
                str.Append("<input type=\"hidden\" name=\"address\" value=\"" + re.ID + "\" />");
            }
            else
            {
                // Passing true ends the response, so the empty string below is never sent.
                Response.Redirect(sp.DummyPaht + "order/OrderAddress.aspx", true);
            }
            return str.ToString();
        }
        public string deliver()
        {
            // The delivery ID comes from the query string; a missing or unknown ID sends the user
            // back to delivery selection.
            QuameLor.Model.Product.Deliver re = new QuameLor.BLL.Product.Deliver().GetModelByID(QuameLor.Common.WebPage.PageRequest.GetQueryInt("deliver"));
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            if (re != null)
            {

                str.Append("<table width=\"99%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
                str.Append("<tr><th>配送方式</th></tr>");

                str.Append("<tr>");
                // Fills Date/Time placeholders in the delivery name from the comma-separated
                // Session["dateinput"] value, which must be present because ToString is called on
                // it directly.
                str.Append("<td><label>" + replaceDateTimeInput(re.Name, Session["dateinput"].ToString()) + " -- <b>" + re.Description + "</b> （费用：￥" + string.Format("{0:f2}", re.InceptPrice) + "）</label>");
                str.Append("</tr>");
                str.Append("</table>");
                str.Append("<input type=\"hidden\" name=\"deliver\" value=\"" + re.ID + "\" />");
                // Keeps the chosen delivery record on the page instance after the fragment is
                // built.
                deliverModel = re;
            }
            else
            {
                // Sends the current address ID along so the delivery page can keep the earlier
                // choice.
                Response.Redirect(sp.DummyPaht + "order/OrderShip.aspx?address="+QuameLor.Common.WebPage.PageRequest.GetQueryString("address"), true);
            }
            return str.ToString();
        }

        /// <summary>
        /// 获取购物车
        /// </summary>
        public List<QuameLor.Model.Order.Cart> GetShoppingCart(string userid)
        {
            QuameLor.BLL.Order.CardShopping CartBll = new QuameLor.BLL.Order.CardShopping();//实例化数据库类
            // Single quotes in the user key are doubled before being placed into the SQL filter;
            // only types 0 through 4 are loaded.
            System.Data.DataSet ds = CartBll.CardUser(" userid='" + SqlSafe(userid) + "' and type in ('0','1','2','3','4')");
            DataTable dt = new DataTable();
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            List<QuameLor.Model.Order.Cart> cartlist = new List<QuameLor.Model.Order.Cart>();
            // Reset here because the totals are fields and this method can run more than once per
            // request.
            sumprice = 0; sumintegral = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                QuameLor.Model.Order.Cart cart = new QuameLor.Model.Order.Cart();
                cart.id = Convert.ToInt32(row["id"].ToString());
                cart.userid = row["userid"].ToString();
                cart.productid = row["productid"].ToString();
                cart.quantity = row["quantity"].ToString();
                cart.style = row["style"].ToString();
                cart.yardage = row["yardage"].ToString();
                cart.proname = row["proname"].ToString();
                cart.sumprice = row["sumprice"].ToString();
                cart.proprice = row["proprice"].ToString();
                cart.datetime = row["datetime"].ToString();
                cart.giftsid = row["giftsid"].ToString();
                cart.ParvalueAndInte = row["ParvalueAndInte"].ToString();
                cart.proimageurl = row["proimageurl"].ToString();
                cart.type = row["type"].ToString();

                #region CustomData
                //获取产品编号迎合商品属性积分数量
                QuameLor.BLL.Product.ProductInfo productbll = new QuameLor.BLL.Product.ProductInfo();
                // productid may be a comma list; only its first part is used to find the product.
                QuameLor.Model.Product.ProductInfo product = productbll.GetModel(QuameLor.Common.Common.StringHelper.StringToInt(cart.productid.Split(',')[0]));
                if (product != null)
                {
                    // Result is "number|stock|donated integral|integral price", where stock is
                    // audit count minus sale number. For example, 10 audited and 3 sold gives 7.
                    cart.CustomData = product.pro_NO + "|" + Convert.ToString(Convert.ToInt32(product.pro_AuditCount) - Convert.ToInt32(product.pro_SaleNum));
                    cart.CustomData += "|" + Convert.ToDecimal(product.pro_DonateIntegral).ToString();
                    cart.CustomData += "|" + Convert.ToDecimal(product.pro_IntegralPrice).ToString();
                }
                #endregion

               
                // Gift lookup is skipped when there are no gift IDs, the gift ID is "0", or the
                // first part of type is 3 or higher. Type must start with an integer here, or
                // Convert throws.
                if ((string.IsNullOrEmpty(cart.giftsid) || cart.giftsid == "0") || (Convert.ToInt32(cart.type.Split(',')[0]) >= 3))
                {
                   
                }
                else
                {
                    List<string> sgift = new List<string>();
                    List<string> pgift = new List<string>();
                    string gis = "";
                    // Builds a quoted IN list: gift IDs "12,15" give ",'12','15'", and
                    // Substring(1) drops the leading comma.
                    foreach (string gift in cart.giftsid.Split(new string[] { "," }, StringSplitOptions.None))
                    {
                        gis += ",'" + SqlSafe(gift) + "'";
                    }
                    System.Data.DataSet ds1 = CartBll.CardUser(" userid='" + SqlSafe(userid) + "' and type!='0' and productid in (" + gis.Substring(1) + ")");
                    if (ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow rows in ds1.Tables[0].Rows)
                        {
                            if (rows["type"].ToString() == "1")
                            {
                                // Each gift is "id,name,quantity,image,sumprice". Commas and
                                // semicolons in the name are swapped for full-width forms so the
                                // "," field and ";" entry separators stay unambiguous.
                                pgift.Add(rows["productid"] + "," + rows["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + rows["quantity"] + "," + rows["proimageurl"] + "," + rows["sumprice"]);
                            }
                            else if (rows["type"].ToString() == "2")
                            {
                                sgift.Add(rows["productid"] + "," + rows["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + rows["quantity"] + "," + rows["proimageurl"] + "," + rows["sumprice"]);
                            }
                            //送礼计算购物车价格
                            else try
                            {
                                // Rows that are neither type 1 nor 2 count toward the cart totals.
                                // If a value fails to convert, the catch drops the rest of that
                                // row's contribution.
                                sumprice += Convert.ToDecimal(rows["sumprice"]);
                                sumintegral += Convert.ToInt32(rows["ParvalueAndInte"]);
                            }
                            catch { }
                        }
                        // Appends "|type-2 gifts|type-1 gifts", each list joined by ";"; this
                        // happens only when the gift query returned rows.
                        cart.CustomData += "|" + string.Join(";", sgift.ToArray()) + "|" + string.Join(";", pgift.ToArray());
                    }
                    ds1.Dispose();
                }
                cartlist.Add(cart);//添加购物车
                try
                {
                    // If the price converts but the integral does not, the price is still counted
                    // and only the integral is lost.
                    sumprice += Convert.ToDecimal(cart.sumprice);
                    sumintegral += Convert.ToInt32(cart.ParvalueAndInte);
                }
                catch { }
            }
            ds.Dispose();
            // Captures the totals before the member discount is applied.
            ProPrice = sumprice;
            PAI = sumintegral;
            if (uid != 0)
            {
                //会员折扣价格
                QuameLor.BLL.Member.MemberAccount me_b = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount me_m = me_b.GetModel(uid);//会员等级
                if (me_m != null)
                {
                    // Rank Discount is treated as a percentage. With a multiplier of 0.95, a total
                    // of 200 becomes 190 and DiscountPrice is 10.
                    Discount = Convert.ToDecimal(new QuameLor.BLL.Member.MemberRank().GetModel(me_m.UserGroup).Discount / 100);
                    if (Discount > 0) sumprice *= Discount;
                    DiscountPrice = ProPrice - sumprice;
                }
            }
            return cartlist;
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals, so "O'Neil" becomes "O''Neil";
        /// null is returned unchanged.
        /// </summary>
        static string SqlSafe(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string TerraceManage()
        {
            QuameLor.BLL.SystemInfo.TerraceManage bll = new QuameLor.BLL.SystemInfo.TerraceManage();
            List<QuameLor.Model.SystemInfo.TerraceManage> str = new List<QuameLor.Model.SystemInfo.TerraceManage>();
            System.Text.StringBuilder strsql = new System.Text.StringBuilder();
            strsql.Append("<table width=\"99%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
            str = bll.GetAll();
            // Same query-string delivery record that deliver() already checked for existence.
            QuameLor.Model.Product.Deliver re = new QuameLor.BLL.Product.Deliver().GetModelByID(QuameLor.Common.WebPage.PageRequest.GetQueryInt("deliver"));

            //当配送方式为“货到付款”的时候默认取货到付款的方式
            //货到付款的方式固定为其他的付款方式《100》中
            //在其他的付款方式中，添加一个value=100，checked=ture
            if (re.Name.Contains("货到付款") || re.Description.Contains("货到付款"))
            {
                strsql.Append("<tr>");
                strsql.Append("<td><input type=\"radio\" name=\"terrace\" value=\"100\" checked=\"ture\" />");
                strsql.Append("货到付款");
                strsql.Append("</td>");
                strsql.Append("</tr>");
            }
            else
            {
                // Lists each configured platform with the first one preselected.
                for (int i = 0; i < str.Count; i++)
                {
                    strsql.Append("<tr>");
                    if (i == 0)
                    {
                        strsql.Append("<td><input type=\"radio\" name=\"terrace\" value=\"" + str[i].Tmid + "\" checked=\"ture\" />");
                    }
                    else
                    {
                        strsql.Append("<td><input type=\"radio\" name=\"terrace\" value=\"" + str[i].Tmid + "\" />");
                    }
                    // Tmgarden "1" and any unrecognised value show the name only. Value "2" may
                    // add a details block chosen by the name.
                    if (str[i].Tmgarden == "1")
                    {
                        strsql.Append(str[i].Tmname ?? "");
                    }
                    else if (str[i].Tmgarden == "2")
                    {
                        strsql.Append(str[i].Tmname ?? "");
                        // The same fields mean different things per branch. For a bank, Tmseller
                        // is the bank, Tmkey the account and Tmaccount the payee. For postal
                        // payment, Tmkey is the postcode, Tmaccount the address and Tmseller the
                        // payee.
                        if (str[i].Tmname.Contains("银行"))
                        {
                            strsql.Append("<table width=\"85%\" style=\"margin-left:20px\">");
                            strsql.Append("<tr >");
                            strsql.Append("<td >");
                            strsql.Append("开户银行：" + str[i].Tmseller + " <br>");
                            strsql.Append("银行帐号：" + str[i].Tmkey + " <br>");
                            strsql.Append("收 款 人：" + str[i].Tmaccount + " <br>");
                            strsql.Append("备    注：" + str[i].Tmexpenses + " <br>");
                            strsql.Append("</td>");
                            strsql.Append("</tr>");
                            strsql.Append("</table>");
                        }
                        else if (str[i].Tmname.Contains("邮政"))
                        {
                            strsql.Append("<table  width=\"85%\" style=\"margin-left:20px\">");
                            strsql.Append("<tr>");
                            strsql.Append("<td>");
                            strsql.Append("邮    编：" + str[i].Tmkey + " <br>");
                            strsql.Append("收款地址：" + str[i].Tmaccount + " <br>");
                            strsql.Append("收 款 人：" + str[i].Tmseller + " <br>");
                            strsql.Append("备    注：" + str[i].Tmexpenses + " <br>");
                            strsql.Append("</td>");
                            strsql.Append("</tr>");
                            strsql.Append("</table>");
                        }
                    }
                    else
                    {
                        strsql.Append(str[i].Tmname ?? "");
                    }
                    strsql.Append("</td>");
                    strsql.Append("</tr>");
                }
                QuameLor.BLL.SystemInfo.BankAccount bankbll = new QuameLor.BLL.SystemInfo.BankAccount();
                QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
                // Bank accounts are rendered as a separate "bankterrace" radio group with nothing
                // preselected. The using block closes the reader before the paging object is
                // disposed.
                QuameLor.Common.DataBase.DataByPage bankDataByPage = bankbll.GetAllList();
                using (System.Data.SqlClient.SqlDataReader dr = bankDataByPage.DataReader)
                {
                    if (dr != null)
                        while (dr.Read())
                        {
                            strsql.Append("<tr>");
                            strsql.Append("<td><input type=\"radio\" name=\"bankterrace\" value=\"" + dr["bank_id"] + "\" />");

                            strsql.Append("<table width=\"85%\" style=\"margin-left:20px\">");
                            strsql.Append("<tr >");
                            strsql.Append("<td >");
                            strsql.Append("开户银行：<img src='/" + dr["bank_icon"] + "' alt=\"" + dr["bank_name"] + "\" width=\"100\" height=\"48\"  /> <br>");
                            strsql.Append("银行帐号：" + dr["bank_account"].ToString() + " <br>");
                            strsql.Append("开 户 行：" + dr["bank_bankac"].ToString() + " <br>");
                            strsql.Append("</td>");
                            strsql.Append("</tr>");
                            strsql.Append("</table>");

                            strsql.Append("</td>");
                            strsql.Append("</tr>");
                        }
                }
                bankDataByPage.Dispose();
                bankDataByPage = null;
            }
            strsql.Append("</table>");
            return strsql.ToString();
        }

        /// <summary>
        /// Replaces the DateTime, Date or Time markers in a delivery name with comma-separated
        /// values in order. It returns the name unchanged when no marker is present.
        /// </summary>
        string replaceDateTimeInput(string name, string value)
        {
            string temp = string.Empty;
            string tem = string.Empty;
            if (name.Contains("DateTime"))
            {
                tem = "DateTime";
            }
            else if (name.Contains("Date"))
            {
                tem = "Date";
            }
            else if (name.Contains("Time"))
            {
                tem = "Time";
            }

            if (!string.IsNullOrEmpty(tem))
            {
                //替换掉所有的标识符
                temp = name.Replace("$", "").Replace("DateTime", "$").Replace("Date", "$").Replace("Time", "$");
                //主要用来替换掉时间上的，
                string[] values = value.Split(',');
                string[] arrTemp = temp.Split('$');
                name = string.Empty;
                for (int k = 0; k < arrTemp.Length; k++)
                {
                    // Each segment except the last is followed by the matching value. Name "Send
                    // Date Time" with value "A,B" splits into "Send ", " ", "" and gives "Send A
                    // B"; missing values leave a marker empty.
                    name = name + arrTemp[k] + ((values.Length > k) && (k < arrTemp.Length - 1) ? values[k] : "");
                }
            }
            return name;
        }
    }
}
