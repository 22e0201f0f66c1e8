/*
 * Builds the order address step of checkout and also serves address deletion. Page_Load first
 * settles who the buyer is: a signed-in member's name, or for guests a host name plus MAC string.
 * On sign-in, cart rows stored under the guest key move to the member. A form post with Option and
 * id deletes an address through Del and ends the response. Otherwise an OperID query value either
 * adds a new address from the form or picks an owned stored one, and both redirect to OrderShip
 * with the address id. With no redirect, the page renders the "pro_orderaddress" template with
 * member data, product classes, the cart from GetShoppingCart and the address table from
 * GetAddressList. GetShoppingCart also fills the price and integral fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.Model.Order;
using QuameLor.Model.SystemInfo;
using QuameLor.BLL.Order;

namespace QuameLor.Web.order
{
    /// <summary>
    /// 订单地址
    /// </summary>
    public class OrderAddress : System.Web.UI.Page
    {
        #region 父类信息
        /// <summary>
        /// Member id, 0 for guests; set in Page_Load before any other method reads it.
        /// </summary>
        int uid = 0;
        /// <summary>
        /// Member name for signed-in users, host name plus MAC for guests; cart rows and guest
        /// addresses are keyed by this value.
        /// </summary>
        string userid = string.Empty;
        SysParameter sp = new SysParameter();
        /// <summary>
        /// Undiscounted integral total, copied from sumintegral at the end of GetShoppingCart.
        /// </summary>
        private int PAI = 0;
        /// <summary>
        /// 折扣信息
        /// </summary>
        decimal Discount = 0;
        /// <summary>
        /// 折扣的金额
        /// </summary>
        decimal DiscountPrice = 0;
        /// <summary>
        /// Cart total before the member discount; DiscountPrice is measured against it.
        /// </summary>
        decimal ProPrice = 0;
        /// <summary>
        /// 总价格
        /// </summary>
        decimal sumprice = 0;
        /// <summary>
        /// 总积分
        /// </summary>
        int sumintegral = 0;
        /// <summary>
        /// Loaded once per page instance, when the field is initialized.
        /// </summary>
        QuameLor.Model.SystemInfo.ShopSetting ss = new QuameLor.BLL.SystemInfo.ShopSetting().GetModel();
        /// <summary>
        /// Supplies the host name and MAC address that make up the guest key.
        /// </summary>
        QuameLor.Common.RandomUser ru = new QuameLor.Common.RandomUser();
        #endregion

        /// <summary>
        /// 订单地址、基本信息
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // When a member signs in, cart rows saved under the guest key are reassigned to the
            // member name through Amend, so items added while anonymous carry over.
            if (Session["MemberID"] != null)
            {
                uid = MemberInfo.GetMemeberId();
                userid = MemberInfo.GetMemeberName();
                string strIPName = ru.GetHostName() + ru.GetMacAddress();//登录购物车后转移购物车信息　
                if (GetShoppingCart(strIPName).Count > 0)
                {
                    new CardShopping().Amend(strIPName, "userid", userid);
                }
            }
           
            else
            {
                // Guests are identified only by host name plus MAC address.
                userid = ru.GetHostName() + ru.GetMacAddress();
            }

            // A delete request needs a non-empty Option and an id above 0. Only "del" acts, and
            // Response.End stops the page in every case, so the reply is just what Del wrote, or
            // empty for any other option.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
            {
                string op = Request.Form["Option"].Trim();
                int opID = PageRequest.GetFormInt("id");
                if (op == "del")
                {
                    Del(opID.ToString());//删除
                }
                Response.End();
            }



            else {
            //根据操作参数，选择其的操作
            QuameLor.BLL.Member.ReceAddress bll = new QuameLor.BLL.Member.ReceAddress();
            QuameLor.Model.Member.ReceAddress ra = new QuameLor.Model.Member.ReceAddress();
            // OperID chooses the action: below 0 adds an address from the form, above 0 selects a
            // stored address, and 0 only renders the page.
            int OperID = PageRequest.GetQueryInt("OperID");            
            string txtUserName = PageRequest.GetFormString("txtUserName");
            string txtMobile = PageRequest.GetFormString("txtMobile");
            string txtPhone = PageRequest.GetFormString("txtPhone");
            string txtFax = string.Empty;
            string ddlProvince = PageRequest.GetFormString("ddlProvince");
            string ddlCity = PageRequest.GetFormString("ddlCity");
            string ddlBorough = PageRequest.GetFormString("ddlBorough");
            string txtAddress = PageRequest.GetFormString("txtAddress");
            string txtZip = PageRequest.GetFormString("txtZip");
            string txtEmali = string.Empty;
            int ddlStat = 1;
            int result = 0;

            ra.UID = uid;
            ra.UserId = userid;
            ra.UserName = txtUserName;
            ra.Mobile = txtMobile;
            ra.Phone = txtPhone;
            ra.Fax = txtFax;
            ra.Province = ddlProvince;
            ra.City = ddlCity;
            ra.Borough = ddlBorough;
            ra.Address = txtAddress;
            ra.Zip = txtZip;
            ra.Email = txtEmali;
            ra.Stat = ddlStat;
        
            // A new address needs name, province, city, borough, street address and zip, plus at
            // least a mobile or a fixed phone. Fax and email are stored empty, and Stat is 1.
            if (OperID < 0 && !String.IsNullOrEmpty(txtUserName) && !String.IsNullOrEmpty(ddlProvince) && !String.IsNullOrEmpty(ddlCity) && 
                !string.IsNullOrEmpty(ddlBorough) && !string.IsNullOrEmpty(txtAddress) && !string.IsNullOrEmpty(txtZip) &&
                (!string.IsNullOrEmpty(txtMobile) || !string.IsNullOrEmpty(txtPhone)))
            {
               result = bll.Add(ra);
            }
            else if (OperID > 0)
            {
                // Ownership check: the stored UID must match the current uid, and for guests (uid
                // 0) the UserId must also match the guest key. Otherwise ra becomes null, result
                // stays 0, and the page renders with a null ReceAddress.
                ra = bll.GetModelByID(OperID);
                if (ra != null && (ra.UID != uid || (uid == 0 && ra.UserId != userid)))
                    ra = null;
                if (ra != null)
               result =ra.ID;
            }
            
            // A positive result is the new or selected address id, and it is passed to OrderShip
            // as "address".
            if(result>0)
            {
                Response.Redirect(sp.DummyPaht + "order/OrderShip.aspx?address=" + result.ToString());
            }

            QuameLor.BLL.Member.MemberAccount mab = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor mcb = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo mib = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank mrb = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle msb = new QuameLor.BLL.Member.MemberStyle();
            QuameLor.Model.Member.MemberAccount model = mab.GetModel(uid);
            QuameLor.Model.Member.MemberColor models = mcb.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo modeli = mib.GetModel(uid);
            // A missing account makes the rank lookup use id 0.
            QuameLor.Model.Member.MemberRank modelr = mrb.GetModel(model == null ? 0 : Convert.ToInt32(model.UserGroup));
            QuameLor.Model.Member.MemberStyle modelst = msb.GetModelByID(uid);

            QuameLor.TemplateAction.Data.Product modelp = new QuameLor.TemplateAction.Data.Product();
            string dp = sp.DummyPaht; string dp2 = sp.WebSiteTemplatePath;

            YZS.ViewEngine.TplView v = new YZS.ViewEngine.TplView();
            // Sets the static template directory: path prefix plus template path with exactly one
            // trailing slash.
            YZS.ViewEngine.TplView.TplDirectory = dp + dp2.TrimEnd('/', '\\') + "/";

            modelp.ProductClassListData_Get();
            v.Assign("Product", modelp);

            modelp.ProductClassListData_Get();
            int proId = PageRequest.GetInt("q_proId");
            var dict = modelp.ProductClassListData;
            var dictList = modelp.ProductClassListDatas;
            var queryproductclass = dict.Keys.Contains("id_" + proId) ? dict["id_" + proId] : new QuameLor.Model.Product.Productclass();
            proId = queryproductclass.ID;
            v.Assign("QueryProductClass", queryproductclass);
            v.Assign("sp", sp);
            v.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            // Same class-level resolution as the product header: the last matching key, then its
            // ancestors root first, e.g. "1_3_7" gives "1", "1_3", "1_3_7".
            var level = "1";
            foreach (var item in dict)
            {
                v.Assign(("Head_ProductClass_" + item.Key), item.Value);
                if (item.Value.ID == queryproductclass.ID)
                    level = item.Key;
            }
            v.Assign(("QueryProductClass_level"), level);
            var levelList = level.Split('_').ToList();
            List<QuameLor.Model.Product.Productclass> list = new List<QuameLor.Model.Product.Productclass>();
            while (levelList.Count > 0)
            {
                list.Add(dict[string.Join("_", levelList.ToArray())]);
                levelList.RemoveAt(levelList.Count - 1);
            }
            list.Reverse();
            v.Assign("QueryProductClasses", list);

            foreach (var item in dictList)
                v.Assign(("Head_ProductClasses_" + item.Key), item.Value);

            foreach (var item in modelp.ProductPropertyListDatas)
                v.Assign(("Head_ProductProperty_" + item.Key), item.Value);
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                v.Assign(Session.Keys[i], Session[i]);
            }
            // Int.Parse throws if the session group is not numeric. A rank is assigned here under
            // "MemberRank", and that name is assigned again below from the account's UserGroup.
            if (Session["MemberGroup"] != null)
            {
                v.Assign("MemberRank", new QuameLor.BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));
            }
            v.Assign("MemberAccount", model);
            v.Assign("MemberColor", models);
            v.Assign("MemberInfo", modeli);
            v.Assign("MemberRank", modelr);
            v.Assign("MemberStyle", modelst);
            
            //订单数据
            v.Assign("ShoppingCart",GetShoppingCart(userid));
            v.Assign("SumPrice", sumprice);
            v.Assign("SumIntegral", sumintegral);
            v.Assign("AddressList", GetAddressList());
            v.Assign("ReceAddress", ra);
            v.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
            var mould = new QuameLor.BLL.SystemInfo.MouldInfo();
                v.Display(mould.GetModelName("pro_orderaddress").WebPagePath, true);
            }
        }
        /// <summary>
        /// 获取地址列表。
        /// </summary>
        /// <returns></returns>
        protected string GetAddressList()
        {
            // Addresses are fetched by member id. For guests (id 0) they are narrowed to rows
            // whose UserId equals the host-plus-MAC key, so guests sharing id 0 see only their
            // own.
            QuameLor.TemplateAction.Data.ShoppingCart m = new QuameLor.TemplateAction.Data.ShoppingCart();
            List<QuameLor.Model.Member.ReceAddress> listre = m.GetReceAddress(MemberInfo.GetMemeberId());
            if (uid == 0)
                listre = listre.Where(a => a.UserId == userid).ToList();

            StringBuilder str = new StringBuilder();
            str.Append("<table class=\"infobox order mb10\"><caption>我的收货地址簿</caption>");
            if (listre.Count > 0)
            {
                str.Append("<tr><th>收货人</th>");
                str.Append("<th>收货地址</th>");
                str.Append("<th>邮政编码</th>");
                str.Append("<th>固定电话</th>");
                str.Append("<th>手机</th>");
                str.Append("<th class=\"th5\">选择</th></tr>");

                for (int i = 0; i < listre.Count; i++)
                {
                    // User-entered fields are HTML-encoded; the id values are integers written as
                    // they are.
                    str.AppendFormat("<tr><td>{0}</td>", HttpUtility.HtmlEncode(listre[i].UserName));
                    str.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(listre[i].Address));
                    str.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(listre[i].Zip));
                    str.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(listre[i].Phone));
                    str.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(listre[i].Mobile));
                    // The select button reloads this page with the address id as OperID, which
                    // takes the OperID > 0 branch and redirects to OrderShip.
                    str.AppendFormat("<td><input type=\"button\" onclick=\"javascript:window.location.href='{0}'\" value=\"配送到此收货地址\" />&nbsp;\n",
                        sp.DummyPaht + "order/OrderAddress.aspx?OperType=1&OperID=" + listre[i].ID.ToString());
                    str.AppendFormat("<input type=\"button\" value=\"删除\" onclick=\"DeleteAddress({0})\"/></td></tr>\n", listre[i].ID.ToString());
                }
            }
            else
            {
                // An empty list produces a single-row table with a no-records message.
                str.Append("<tr><th>没有相关记录</th></tr>");
            }
            str.Append("</table>\n");
            return str.ToString();
        }

        /// <summary>
        /// 删除收货地址
        /// </summary>
        /// <param name="id"></param>
        private void Del(string id)
        {
            QuameLor.BLL.Member.ReceAddress bll = new QuameLor.BLL.Member.ReceAddress();
            // The id string comes from an int in Page_Load, so the conversion back gets a numeric
            // value.
            QuameLor.Model.Member.ReceAddress address = bll.GetModelByID(Convert.ToInt32(id));
            // Deletes only an owned address, using the same UID and guest-key rule as the
            // selection branch. "ok" is written whether or not anything was deleted.
            if (address != null && address.UID == uid && (uid != 0 || address.UserId == userid))
            {
                bll.Delete(id);
            }
            Response.Write("ok");
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes for use inside quoted SQL literals, e.g. a'b becomes a''b.
            // Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 购物车操作
        /// <summary>
        /// 获取购物车信息
        /// </summary>
        /// <param name="userid">会员ID</param>
        /// <returns></returns>
        public List<Cart> GetShoppingCart(string userid)
        {
            CardShopping message = new CardShopping();
            // Reads the buyer's cart rows of types 0 to 4 through a filter string with the escaped
            // user key quoted.
            DataSet ds = message.CardUser("userid='" + EscapeSql(userid) + "' and type in ('0','1','2','3','4')");
            DataTable dt = new DataTable();
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            List<QuameLor.Model.Order.Cart> shoppingcartList = new List<QuameLor.Model.Order.Cart>();
            // The totals are reset on each call. Page_Load can call this twice (on sign-in and for
            // rendering), and without the reset the second call would add onto the first.
            sumprice = 0;
            sumintegral = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                QuameLor.Model.Order.Cart mod = new QuameLor.Model.Order.Cart();
                mod.id = Convert.ToInt32(dr["id"].ToString());
                mod.userid = dr["userid"].ToString();
                mod.productid = dr["productid"].ToString();
                mod.quantity = dr["quantity"].ToString();
                mod.style = dr["style"].ToString();
                mod.yardage = dr["yardage"].ToString();
                mod.proname = dr["proname"].ToString();
                mod.sumprice = dr["sumprice"].ToString();
                mod.proprice = dr["proprice"].ToString();
                mod.datetime = dr["datetime"].ToString();
                mod.giftsid = dr["giftsid"].ToString();
                mod.ParvalueAndInte = dr["ParvalueAndInte"].ToString();
                mod.proimageurl = dr["proimageurl"].ToString();
                mod.type = dr["type"].ToString();

                // Only the first comma-separated part of productid identifies the product whose
                // details are read.
                QuameLor.Model.Product.ProductInfo modPro = new QuameLor.BLL.Product.ProductInfo().GetModel(QuameLor.Common.Common.StringHelper.StringToInt(mod.productid.Split(',')[0]));
                if (modPro != null)
                {
                    // CustomData becomes "number|stock|donated integral|integral price", where
                    // stock is AuditCount minus SaleNum, e.g. 50 - 8 gives 42.
                    mod.CustomData = modPro.pro_NO + "|" + Convert.ToString(Convert.ToInt32(modPro.pro_AuditCount) - Convert.ToInt32(modPro.pro_SaleNum));
                    mod.CustomData = mod.CustomData + "|" + Convert.ToDecimal(modPro.pro_DonateIntegral).ToString();
                    mod.CustomData = mod.CustomData + "|" + Convert.ToDecimal(modPro.pro_IntegralPrice).ToString();
                }

                // Attached items are looked up only when giftsid is set and not "0" and the first
                // part of the row's type is below 3.
                if (!string.IsNullOrEmpty(mod.giftsid) && mod.giftsid != "0" && !(Convert.ToInt32(mod.type.Split(',')[0]) >= 3))
                {
                    //以下用来读取附属品及赠品
                    List<string> listFile = new List<string>();
                    List<string> listGifts = new List<string>();
                    string str = "";
                    // Each id is quoted and escaped: "12,15" builds ",'12','15'", and Substring(1)
                    // drops the leading comma for the IN list.
                    string[] str_array = mod.giftsid.Split(',');
                    foreach (string str_Row in str_array)
                        str += ",'" + EscapeSql(str_Row) + "'";

                    DataSet dsf = message.CardUser("userid='" + EscapeSql(userid) + "' and type!='0' and productid in (" + str.Substring(1) + ")");
                    if (dsf.Tables.Count > 0 && dsf.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drf in dsf.Tables[0].Rows)
                        {
                            // Type 1 rows go to the gift list and type 2 rows to listFile. Each
                            // entry is "productid,name,quantity,image,sumprice", and name commas
                            // and semicolons are swapped for full-width forms so the separators
                            // stay unambiguous.
                            if (drf["type"].ToString() == "1")
                            {
                                listGifts.Add(drf["productid"] + "," +
                                    drf["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," +
                                    drf["quantity"] + "," +
                                    drf["proimageurl"] + "," +
                                    drf["sumprice"]);
                            }
                            else if (drf["type"].ToString() == "2")
                            {
                                listFile.Add(drf["productid"] + "," +
                                    drf["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," +
                                    drf["quantity"] + "," +
                                    drf["proimageurl"] + "," +
                                    drf["sumprice"]);
                            }

                            else try
                            {
                                // Other attached types add to the totals; a value that fails to
                                // convert is skipped silently.
                                sumprice += Convert.ToDecimal(drf["sumprice"]);
                                sumintegral += Convert.ToInt32(drf["ParvalueAndInte"]);
                            }
                            catch { }
                        }

                        // Appends "|files|gifts", each list joined with ";". If the product lookup
                        // failed, CustomData starts with this separator.
                        mod.CustomData = mod.CustomData + "|" + string.Join(";", listFile.ToArray()) + "|" + string.Join(";", listGifts.ToArray());
                    }
                    dsf.Dispose();
                }
                shoppingcartList.Add(mod);
                try
                {
                    // If the price converts but the integral does not, the price has already been
                    // added before the catch.
                    sumprice += Convert.ToDecimal(mod.sumprice);
                    sumintegral += Convert.ToInt32(mod.ParvalueAndInte);
                }
                catch { }
            }
            ds.Dispose();
            // The undiscounted totals are kept in ProPrice and PAI before the member discount
            // changes sumprice.
            this.ProPrice = sumprice;
            this.PAI = sumintegral;
            if (this.uid != 0)
            {
                var memb = new QuameLor.BLL.Member.MemberAccount().GetModel(this.uid);
                if (memb != null)
                {
                    // The rank Discount divided by 100 is the multiplier: a result of 0.95 on 200
                    // gives sumprice 190 and DiscountPrice 10. A zero multiplier leaves sumprice
                    // unchanged, and DiscountPrice is then 0.
                    this.Discount = Convert.ToDecimal(new QuameLor.BLL.Member.MemberRank().GetModel(memb.UserGroup).Discount / 100);
                    if (this.Discount > 0)
                        sumprice = sumprice * this.Discount;
                    this.DiscountPrice = this.ProPrice - sumprice;
                }
            }
            return shoppingcartList;
        }
        #endregion
    }
}
