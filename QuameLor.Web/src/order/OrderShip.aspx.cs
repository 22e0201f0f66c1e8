/*
 * Lets a shopper pick a delivery method for an already chosen receiving address, then sends them
 * on to payment. Page_Load first works out who owns the cart: the member name when logged in, or
 * host name plus MAC address for a guest. When both address and deliver are posted, it redirects
 * to OrderPayment.aspx. Otherwise it loads member, product-class, session and cart data into a
 * TplView template and renders it. GetShoppingCart fills the price and integral fields as a side
 * effect, so the template values read from them must be assigned after it runs.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Model.Member;
using QuameLor.BLL.SystemInfo;
using System.Text;
using System.Data;
using QuameLor.Model.Order;
using QuameLor.Common.DataBase;
using QuameLor.Web.UI;
using YZS.ViewEngine;
using QuameLor.BLL.Order;
using QuameLor.Common.WebPage;
using QuameLor.Model.Order;
using QuameLor.Common;
using QuameLor.BLL.Member;
using QuameLor.BLL.Product;
using QuameLor.TemplateAction;
namespace QuameLor.Web.order { 
   public class OrderShip :Page
   { 
       
        /// <summary>
        /// Stays 0 for guests; a non-zero value turns on the member discount in GetShoppingCart and
        /// is part of the ownership check in address().
        /// </summary>
        private int uid=0;//用户id
        /// <summary>
        /// Key for the cart rows: the member name when logged in, otherwise host name plus MAC
        /// address.
        /// </summary>
        private string userid = string.Empty; //用户唯一标识号 如果未登录 取得机器码
        private SysParameter sp = new SysParameter();
        private int PAI=0;//用户所得积分
        private decimal Discount = 0;//会员折扣
        /// <summary>
        /// Set to ProPrice minus the discounted sumprice, e.g. 200 at a 0.9 discount gives sumprice
        /// 180 and DiscountPrice 20.
        /// </summary>
        private decimal DiscountPrice = 0;//会员折扣享受多少优惠
        private decimal ProPrice = 0;//商品价格
        /// <summary>
        /// Reset to 0 at the start of every GetShoppingCart call, so each call recomputes the total
        /// from scratch.
        /// </summary>
        private decimal sumprice = 0; //购物车总价
        private int sumintegral = 0; //购物车积分

        private QuameLor.Model.SystemInfo.ShopSetting ss = new ShopSetting().GetModel();
        private RandomUser ru = new RandomUser();
       

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["MemberID"] != null)
            {

                uid =QuameLor.Web.UI.MemberInfo.GetMemeberId();
                //购物车表
                userid = QuameLor.Web.UI.MemberInfo.GetMemeberName();
                // Same machine key a guest uses; if rows exist under it, Amend is called with that
                // key, the column "userid" and the member name, so the cart filled before login
                // can follow the member.
                var ip = ru.GetHostName() + ru.GetMacAddress();
                if (this.GetShoppingCart(ip).Count > 0)
                    new CardShopping().Amend(ip, "userid", userid);
            }
            else
            {
                //购物车表
                userid =  ru.GetHostName() + ru.GetMacAddress();
            }


            // -1 is treated as not posted, which leaves any earlier dateselect in session
            // untouched.
            if (PageRequest.GetFormInt("dateselect")!=-1)
            Session["dateselect"] = PageRequest.GetFormInt("dateselect");

            int addressId = PageRequest.GetFormInt("address");
            int deliverId = PageRequest.GetFormInt("deliver");
            // Cleared on every request so deliver() can call ToString() on it without a null
            // check; it is only refilled below when the chosen delivery needs a date.
            Session["dateinput"] = string.Empty;
            // Both ids come from the hidden address input and the deliver radio rendered by this
            // page; Response.Redirect(string) ends the response, so none of the rendering below
            // runs.
            if (addressId > 0 && deliverId > 0)
            {
                var Name = new Deliver().GetModelByID(deliverId).Name;
                //如果包含《时间选择器字符》
                if (replaceDateTimeInput(Name, string.Empty) != Name)
                    Session["dateinput"] = PageRequest.GetFormString("dateinput");
                Response.Redirect("OrderPayment.aspx?address=" + addressId.ToString() + "&deliver=" + deliverId.ToString());
            }

    
          
           
                  

            QuameLor.BLL.Member.MemberAccount memberAccountBll = new QuameLor.BLL.Member.MemberAccount();
            QuameLor.BLL.Member.MemberColor memberColorBll = new QuameLor.BLL.Member.MemberColor();
            QuameLor.BLL.Member.MemberInfo memberInfoBll = new QuameLor.BLL.Member.MemberInfo();
            QuameLor.BLL.Member.MemberRank memberRankBll = new QuameLor.BLL.Member.MemberRank();
            QuameLor.BLL.Member.MemberStyle memberStyleBll = new QuameLor.BLL.Member.MemberStyle();
            QuameLor.Model.Member.MemberAccount memberAccount = memberAccountBll.GetModel(uid);
           

            QuameLor.Model.Member.MemberColor memberColor = memberColorBll.GetModelByID(uid);
            QuameLor.Model.Member.MemberInfo memberInfo = memberInfoBll.GetModel(uid);
            // A missing account falls back to rank 0.
            QuameLor.Model.Member.MemberRank memberRank = memberRankBll.GetModel(memberAccount == null ? 0 : Convert.ToInt32(memberAccount.UserGroup));
            QuameLor.Model.Member.MemberStyle memberStyle = memberStyleBll.GetModelByID(uid);
            //初始化模板引擎
            TplView view = new TplView();

            //网站模板路径
            TplView.TplDirectory = (sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(new char[] { '/', '\\' }) + "/");

            //初始化数据
            TemplateAction.Data.Product action=new TemplateAction.Data.Product();
            action.ProductClassListData_Get();
            view.Assign("Product", action);
            action.ProductClassListData_Get();
            var q_proId = PageRequest.GetInt("q_proId");

            var ProductClassListData = action.ProductClassListData;
            var ProductClassListDatas = action.ProductClassListDatas;
                        // Classes are keyed "id_" plus their ID; an unknown q_proId yields an
                        // empty Productclass, whose ID then replaces q_proId.
                        Model.Product.Productclass qproductclass = ProductClassListData.Keys.Contains("id_" + q_proId) ? ProductClassListData["id_" + q_proId] : new Model.Product.Productclass();
                        q_proId = qproductclass.ID;
                        view.Assign("QueryProductClass", qproductclass);
                        view.Assign("sp", sp);
                        view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                        // Defaults to "1"; the loop below swaps in the key of whichever class
                        // matches the queried one.
                        var level = "1";
                        foreach (var item in ProductClassListData)
                        {
                            view.Assign("Head_ProductClass_" + item.Key, item.Value);
                            if (item.Value.ID == qproductclass.ID)
                                level = item.Key;
                        }
                        view.Assign("QueryProductClass_level", level);
                        // Keys are underscore-separated paths: level "1_3_7" looks up "1_3_7",
                        // then "1_3", then "1", and the Reverse below turns that into a root-first
                        // breadcrumb.
                        var queryProductClasses = level.Split('_').ToList();
                        var list = new List<Model.Product.Productclass>();
                        while (queryProductClasses.Count > 0)
                        {
                            list.Add(ProductClassListData[string.Join("_", queryProductClasses.ToArray())]);
                            queryProductClasses.RemoveAt(queryProductClasses.Count - 1);
                        }
                        list.Reverse();
                        view.Assign("QueryProductClasses", list);
                        foreach (var item in ProductClassListDatas)
                            view.Assign("Head_ProductClasses_" + item.Key, item.Value);
                        foreach (var item in action.ProductPropertyListDatas)
                            view.Assign("Head_ProductProperty_" + item.Key, item.Value);
                       
                        
                        
            // Exposes every session value to the template under its own session key.
            for (int i = 0; i < Session.Keys.Count; i++)
            {
                view.Assign(Session.Keys[i], Session[i]);
            }
            if (Session["MemberGroup"] != null)
                view.Assign("MemberRank", new QuameLor.BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));
            view.Assign("MemberAccount", memberAccount);
            view.Assign("MemberColor", memberColor);
            view.Assign("MemberInfo", memberInfo);
            view.Assign("MemberRank", memberRank);
            view.Assign("MemberStyle", memberStyle);
            // GetShoppingCart must run here, before SumPrice and SumIntegral are read on the next
            // lines, because it sets those fields while it builds the list.
            view.Assign("ShoppingCart", GetShoppingCart(userid));
            view.Assign("SumPrice", sumprice);
            view.Assign("SumIntegral", sumintegral);
            // address() redirects away when the address is missing or not the shopper's, so the
            // page only renders with a valid one.
            view.Assign("Address", address());
            view.Assign("Deliver", deliver());
            view.Assign("QuameLor", new App_DataAccess.QuameLorDataContext());
            //通过子模板来指定页面地址
            view.Display(new MouldInfo().GetModelName("pro_ordership").WebPagePath, true);
       
        }
        /// <summary>
        /// The address id is read from the query string; the table is built only when the record
        /// has text and its UID equals uid, and, for a guest, its UserId also matches the machine
        /// key.
        /// </summary>
        public string address()
        { 
             QuameLor.BLL.Member.ReceAddress receAddress = new QuameLor.BLL.Member.ReceAddress();
             QuameLor.Model.Member.ReceAddress model = receAddress.GetModelByID(PageRequest.GetQueryInt("address"));

            StringBuilder addressSB = new StringBuilder();
            if (model != null && !string.IsNullOrEmpty(model.Address) && model.UID == uid && (uid != 0 || model.UserId == userid))
            {
            addressSB.Append("<table width=\"99%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
            addressSB.Append("<tr><th>收货人</th><th>收货地址</th><th>邮政编码</th><th>固定电话</th><th>手机</th></tr>");
            addressSB.Append("<tr>");
            addressSB.Append("<td>" + HttpUtility.HtmlEncode(model.UserName) + "</td>");
            // Region names come from ShoppingCart.GetAddress, joined with " - ", above the
            // free-text street line.
            addressSB.Append("<td>" + new TemplateAction.Data.ShoppingCart().GetAddress(model.Province, model.City, model.Borough, " - ") + "<br>" + HttpUtility.HtmlEncode(model.Address) + "</td>");
            addressSB.Append("<td>" + HttpUtility.HtmlEncode(model.Zip) + "</td>");
            addressSB.Append("<td>" + HttpUtility.HtmlEncode(model.Phone) + "</td>");
            addressSB.Append("<td>" + HttpUtility.HtmlEncode(model.Mobile) + "</td>");
            addressSB.Append("</tr>");
            addressSB.Append("</table>");
            // Carries the address id back in the form so the next post reaches the redirect in
            // Page_Load.
            addressSB.Append("<input type=\"hidden\" name=\"address\" value=\"" + model.ID.ToString() + "\" />");
            }
            else {
                // Passing true ends the response here, so the empty string below is never
                // rendered.
                Response.Redirect(sp.DummyPaht + "order/OrderAddress.aspx?rnd=", true);
            }
      
            return addressSB.ToString();
        }

        /// <summary>
        /// Returns empty when any of the three ids is empty; each id is looked up in turn and its
        /// name appended, and a lookup that returns null is skipped, e.g. "Province - City - Area".
        /// A non-numeric id makes Convert.ToInt32 throw.
        /// </summary>
        private string GetAddress(string province, string city, string area, string separater)
        {
               if (string.IsNullOrEmpty(province) || string.IsNullOrEmpty(city) || string.IsNullOrEmpty(area))
                   return string.Empty;
               string addr = string.Empty;
               Provinces provincesBll = new Provinces();
               QuameLor.Model.SystemInfo.Provinces provinces = new QuameLor.Model.SystemInfo.Provinces();
               provinces = provincesBll.GetModel(Convert.ToInt32(province));
               if (provinces != null )
               {
                   addr = addr + provinces.CityName + separater;
               }
               provinces = provincesBll.GetModel(Convert.ToInt32(city));
               if (provinces != null)
               {
                   addr = addr + provinces.CityName + separater;
               }
               provinces = provincesBll.GetModel(Convert.ToInt32(area));
               if (provinces != null)
               {
                   addr = addr + provinces.CityName;
               }
              return addr;
        }

        public string deliver()
        {
            Deliver deliverBll = new Deliver();
            List<QuameLor.Model.Product.Deliver> deliverList = new List<QuameLor.Model.Product.Deliver>();
            string inceptPrice = "0";

            StringBuilder deliverSB = new StringBuilder();
            deliverList = deliverBll.GetAll();
            deliverSB.Append("<table width=\"99%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
            // One radio per delivery method; the first is pre-checked so a choice is always
            // posted.
            for (int i = 0; i < deliverList.Count; i++)
            {
                deliverSB.Append("<tr>");
                if (i == 0)
                {
                    inceptPrice = deliverList[i].InceptPrice.ToString();
                    deliverSB.Append("<td><input type=\"radio\" name=\"deliver\" id=\"deliver" + (i + 1) + "\" value=\"" + deliverList[i].ID + "\" checked=\"checked\" />");
                }
                else
                {
                    deliverSB.Append("<td><input type=\"radio\" name=\"deliver\" id=\"deliver" + (i + 1) + "\" value=\"" + deliverList[i].ID + "\" />");
                }
                // A Date/Time token in the name is swapped for a picker pre-filled with the
                // session's dateinput; the fee is formatted with two decimals, e.g. 8 becomes
                // "8.00".
                deliverSB.Append("\r\n<label for=\"deliver" + (i + 1) + "\">" + replaceDateTimeInput(deliverList[i].Name,Session["dateinput"].ToString()) + " -- <b>" + deliverList[i].Description + "</b> （费用：￥" + string.Format("{0:f2}", deliverList[i].InceptPrice) + "）</label>");
                // Every row emits a hidden input with the same name "inceptPrice", told apart only
                // by its numbered id.
                deliverSB.Append("\r\n<input type=\"hidden\" name=\"inceptPrice\" id=\"inceptPrice" + (i + 1) + "\" value=\"" + string.Format("{0:f2}", deliverList[i].InceptPrice) + "\" />");
                deliverSB.Append("</td>");
                deliverSB.Append("</tr>");
            }
            deliverSB.Append("</table>");
            return deliverSB.ToString();
        }

        //取购物车信息
        public List<QuameLor.Model.Order.Cart> GetShoppingCart( string userid)
        {
            // Single quotes are doubled because the value is spliced into a filter string; only
            // rows of type 0 to 4 are loaded.
            string safeUserid = (userid ?? string.Empty).Replace("'", "''");
            //获取购物车
            CardShopping CardShopping = new CardShopping();
            DataSet ds = CardShopping.CardUser(" userid='" + safeUserid + "' and type in ('0','1','2','3','4')");
            DataTable table = new DataTable();
            if (ds.Tables.Count > 0)
                table = ds.Tables[0];
            List<QuameLor.Model.Order.Cart> allcart = new List<QuameLor.Model.Order.Cart>();
            sumprice = 0;
            sumintegral = 0;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow da = table.Rows[i];
                QuameLor.Model.Order.Cart model = new  QuameLor.Model.Order.Cart();

                model.id = Convert.ToInt32(da["id"].ToString());
                model.userid = da["userid"].ToString();
                model.productid = da["productid"].ToString();
                model.quantity = da["quantity"].ToString();
                model.style = da["style"].ToString();
                model.yardage = da["yardage"].ToString();
                model.proname = da["proname"].ToString();
                model.sumprice = da["sumprice"].ToString();
                model.proprice = da["proprice"].ToString();
                model.datetime = da["datetime"].ToString();
                model.giftsid = da["giftsid"].ToString();
                model.ParvalueAndInte = da["ParvalueAndInte"].ToString();
                model.proimageurl = da["proimageurl"].ToString();
                model.type = da["type"].ToString();
                QuameLor.BLL.Product.ProductInfo proinfo = new ProductInfo();
                // productid can be a comma list; only its first entry is used to look up the
                // product.
                QuameLor.Model.Product.ProductInfo pmodel = proinfo.GetModel(QuameLor.Common.Common.StringHelper.StringToInt(model.productid.Split(',')[0]));
               
                if (pmodel != null)
                {
                    // CustomData is pipe-separated: product number, then stock as audit count
                    // minus sold, e.g. 50 minus 12 gives 38, then donated integral and integral
                    // price.
                    model.CustomData = pmodel.pro_NO + "|" + Convert.ToString(Convert.ToInt32(pmodel.pro_AuditCount) - Convert.ToInt32(pmodel.pro_SaleNum));
                    model.CustomData = model.CustomData + "|" + Convert.ToDecimal(pmodel.pro_DonateIntegral).ToString();
                    model.CustomData = model.CustomData + "|" + Convert.ToDecimal(pmodel.pro_IntegralPrice).ToString();
                }
                // Extra lookups happen only for rows that carry gift ids and whose first type
                // value is 3 or more.
                if (!string.IsNullOrEmpty(model.giftsid) && model.giftsid != "0" && Convert.ToInt32(model.type.Split(',')[0]) >= 3)
                {
                    List<string> Tao = new List<string>();
                    List<string> yushou = new List<string>();
                    string inType = "";
                    string[] inGiftId = model.giftsid.Split(',');
                    foreach (string item in inGiftId)
                        inType += ",'" + item.Replace("'", "''") + "'";
                    DataSet CartAddDS2 = CardShopping.CardUser("userid='" + safeUserid + "' and type!='0' and productid in (" + inType.Substring(1) + ")");
                    if (CartAddDS2.Tables.Count > 0 && CartAddDS2.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in CartAddDS2.Tables[0].Rows)
                        {
                            // Type 1 rows go to Tao and type 2 rows to yushou as comma-joined
                            // fields; commas and semicolons in names become full-width so they
                            // cannot break the separators.
                            if (dataRow["type"].ToString() == "1")
                                Tao.Add(dataRow["productid"] + "," + dataRow["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + dataRow["quantity"] + "," + dataRow["proimageurl"] + "," + dataRow["sumprice"]);
                            else if (dataRow["type"].ToString() == "2")
                                yushou.Add(dataRow["productid"] + "," + dataRow["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + dataRow["quantity"] + "," + dataRow["proimageurl"] + "," + dataRow["sumprice"]);
                            else try
                            {

                                // Rows of any other type are added to the totals; a value that
                                // fails to convert is skipped by the empty catch.
                                sumprice = sumprice + Convert.ToDecimal(dataRow["sumprice"]);//购物车总价
                                sumintegral += Convert.ToInt32(dataRow["ParvalueAndInte"]); //购物车积分
                            }
                            catch { }
                        }
                        // Appends the yushou entries, then the Tao entries, each group joined by
                        // ';'; this happens only when matching rows were found.
                        model.CustomData = model.CustomData + "|" + string.Join(";", yushou.ToArray()) + "|" + string.Join(";", Tao.ToArray());
                    }
                    CartAddDS2.Dispose();
                }
                allcart.Add(model);
                try
                {

                    // The price is added before the integral is converted, so a bad
                    // ParvalueAndInte value still leaves the price counted.
                    sumprice = sumprice + Convert.ToDecimal(model.sumprice);//购物车总价
                    sumintegral += Convert.ToInt32(model.ParvalueAndInte); //购物车积分
                }
                catch { }
            }
            ds.Dispose();
            // ProPrice and PAI keep the totals as they stand before any member discount.
            ProPrice = sumprice; //商品价格
            PAI = sumintegral;//用户所得积分

            //如果已登录 则计算会员折扣
            if (uid != 0)
            {

                QuameLor.BLL.Member.MemberAccount MABLL = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount MAmodel = MABLL.GetModel(uid);
                if (MAmodel != null)
                {
                    //会员表
                    QuameLor.BLL.Member.MemberRank MRBLL = new QuameLor.BLL.Member.MemberRank();
                    QuameLor.Model.Member.MemberRank MRmodel = MRBLL.GetModel(MAmodel.UserGroup);
                    //会员折扣
                    Discount = Convert.ToDecimal(MRmodel.Discount / 100);
                    if (Discount > 0)
                    {
                        //优化后计算总价
                        sumprice = sumprice * Discount;
                    }
                    DiscountPrice = ProPrice - sumprice;//会员折扣享受多少优惠                    
                }
            }

            return allcart;
        }

        /// <summary>
        /// "DateTime" is tested before "Date" because it contains it; testing "Date" first would
        /// replace only that part and leave "Time" behind.
        /// </summary>
        private string replaceDateTimeInput(string name,string value)
        {
            string dateformat = String.Empty;
            string str = String.Empty;
            if (name.Contains("DateTime"))
            {
                str = "DateTime";
                dateformat = "{dateFmt:'yyyy/M/d H:mm:ss',minDate:'%y/%M/{%d} 8:00:00',maxDate:'%y/%M/{%d+360} 18:00:00'}";
            }
            else if (name.Contains("Date"))
            {
                str = "Date";
                dateformat = "{dateFmt:'yyyy/M/d',minDate:'%y/%M/{%d}',maxDate:'%y/%M/{%d+360}'}";
            }
            else if (name.Contains("Time"))
            {
                str = "Time";
                dateformat = "{dateFmt:'H:mm:ss'}";
            }
            // Every occurrence of the matched token is replaced with a WdatePicker input whose
            // value is HTML-encoded; names without a token come back unchanged.
            return !String.IsNullOrEmpty(str) ? name.Replace(str, "<input name=\"dateinput\" class=\"Wdate\" type=\"text\" value=\"" + HttpUtility.HtmlEncode(value) + "\" onClick=\"WdatePicker(" + dateformat + ")\" />") : name;
        }
    }
    
}
