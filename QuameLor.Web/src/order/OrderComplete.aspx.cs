/*
 * Runs the final checkout step: it reads the chosen address, delivery and payment ids from the
 * query string and totals the visitor's cart. It then either reuses a matching unpaid order or
 * creates a new one, copies the cart rows into order lines and adjusts product stock, then clears
 * the cart, emails the buyer and updates member points. The results go to a YZS.ViewEngine
 * template. Page_Load must call GetShoppingCart before OrderCompleteHandle, because the cart pass
 * fills the price, points and discount fields that the order-building step reads. Those fields are
 * shared page state that only lives for one request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using QuameLor.Common.WebPage;
using QuameLor.Common;
using QuameLor.BLL;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web.Configuration;
using QuameLor.Model;
using QuameLor.Common.DataBase;
using QuameLor.Web.UI;
using QuameLor.Model.SystemInfo;
using YZS.ViewEngine;
using QuameLor.Model.Product;
using QuameLor.Web.App_DataAccess;
using QuameLor.TemplateAction.Data;
using YZS.Common;
namespace QuameLor.Web.order
{
    public partial class OrderComplete : System.Web.UI.Page
    {
        BLL.Order.Orders order = new BLL.Order.Orders();//订单管理
        Model.Order.Orders bllorder = new Model.Order.Orders();
        BLL.Member.ReceAddress adres = new BLL.Member.ReceAddress();//收货地址
        Model.Member.ReceAddress blladres = new Model.Member.ReceAddress();
        BLL.Order.CardShopping card = new BLL.Order.CardShopping();
        BLL.Member.MemberAccount macnt = new BLL.Member.MemberAccount();
        Model.Member.MemberAccount modelcnt = new Model.Member.MemberAccount();
        Model.Member.MemberRank mrank = new Model.Member.MemberRank();
        BLL.Member.MemberRank brank = new BLL.Member.MemberRank();
        BLL.Product.ProductInfo pro = new BLL.Product.ProductInfo();
        Model.Product.ProductInfo mpro = new Model.Product.ProductInfo();
        BLL.Product.Productclass prc = new BLL.Product.Productclass();
        Model.Product.Productclass mprc = new Model.Product.Productclass();
        BLL.Product.Deliver dver = new BLL.Product.Deliver();
        Model.Product.Deliver mdver = new Model.Product.Deliver();
        BLL.Order.OrderProduct borderpro = new QuameLor.BLL.Order.OrderProduct();
        Model.Order.OrderProduct morderpro = new QuameLor.Model.Order.OrderProduct();
        BLL.SystemInfo.TerraceManage btm = new BLL.SystemInfo.TerraceManage();//支付管理
        Model.SystemInfo.TerraceManage mtm = new QuameLor.Model.SystemInfo.TerraceManage();
        BLL.ShopAalliance.Member.MemberAccount bma = new BLL.ShopAalliance.Member.MemberAccount();
        Model.ShopAalliance.Member.MemberAccount mba = new Model.ShopAalliance.Member.MemberAccount();
        Model.SystemInfo.ShopSetting ss = new BLL.SystemInfo.ShopSetting().GetModel();
        RandomUser ru = new RandomUser();
        /// <summary>
        /// Member id from the session. It stays 0 for anonymous visitors, and Rebate,
        /// GetShoppingCart and Email use 0 to mean "no member account".
        /// </summary>
        int uid = 0;
        /// <summary>
        /// Cart owner key used in every cart query: the member name when logged in, otherwise host
        /// name plus MAC address from RandomUser.
        /// </summary>
        string userid = string.Empty;
        SysParameter sp = new QuameLor.Web.UI.SysParameter();
        int PAI = 0;//积分总额
        decimal Discount = 0;//会员等级折扣
        decimal DiscountPrice = 0;//会员等级折扣省下的钱
        decimal ProPrice = 0;//产品总额
        /// <summary>
        /// Cart total after the member-rank discount, set by GetShoppingCart. Freight is added
        /// later to give the order's FactPrice and Payment.
        /// </summary>
        decimal sumprice = 0;//总价
        int sumintegral = 0;//总积分
        /// <summary>
        /// The three ids below come from the query string in Page_Load, and OrderCompleteHandle
        /// acts only when all of them are positive.
        /// </summary>
        int addressId = 0;
        int deliverId = 0;
        int terraceId = 0;

        #region 接收页面传过来的值 显示购物车等信息

        protected void Page_Load(object sender, EventArgs e)
        {
                if (Session["MemberID"] != null)
                {
                    uid = MemberInfo.GetMemeberId();
                    userid = MemberInfo.GetMemeberName();
                }
                else
                {
                    // Anonymous carts are keyed by machine identity, so the same string must be
                    // used here as when the items were added.
                    userid = ru.GetHostName() + ru.GetMacAddress();
                }
                // Each missing or non-positive id sends the user back one checkout step. If the
                // referrer is the shopping form page, the user goes back there instead.
                // Response.Redirect(string) ends the response, so later checks do not run after a
                // redirect.
                addressId = PageRequest.GetQueryInt("address");
                if (addressId < 1)
                {
                    if (Request.UrlReferrer != null && Request.UrlReferrer.ToString().Contains("shoppingform"))
                        Response.Redirect(Request.UrlReferrer.ToString());
                    else
                        Response.Redirect(sp.DummyPaht + "order/OrderAddress.aspx");
                }
                deliverId = PageRequest.GetQueryInt("deliver");
                if (deliverId < 1)
                {
                    if (Request.UrlReferrer != null && Request.UrlReferrer.ToString().Contains("shoppingform"))
                        Response.Redirect(Request.UrlReferrer.ToString());
                    else                    
                        Response.Redirect(sp.DummyPaht + "order/OrderShip.aspx?address=" + addressId);
                }
                // The payment step's URL carries the address and delivery ids forward, so that
                // page can rebuild the same query string.
                terraceId = PageRequest.GetQueryInt("terrace");
                if (terraceId < 1)
                {
                    if (Request.UrlReferrer != null && Request.UrlReferrer.ToString().Contains("shoppingform"))
                        Response.Redirect(Request.UrlReferrer.ToString());
                    else
                        Response.Redirect(sp.DummyPaht + "order/OrderPayment.aspx?address=" + addressId + "&deliver=" + deliverId);
                }
 

            #region YZS.ViewEngine.TplView
            Model.Member.MemberAccount memberAccount = new BLL.Member.MemberAccount().GetModel(uid);
            Model.Member.MemberColor memberColor = new BLL.Member.MemberColor().GetModelByID(uid);
            Model.Member.MemberInfo memberInfo = new BLL.Member.MemberInfo().GetModel(uid);
            // A missing account falls back to rank id 0 rather than throwing on UserGroup.
            Model.Member.MemberRank memberRank = new BLL.Member.MemberRank().GetModel((memberAccount == null) ? 0 : Convert.ToInt32(memberAccount.UserGroup));
            Model.Member.MemberStyle memberStyle = new BLL.Member.MemberStyle().GetModelByID(uid);
            TplView view = new TplView();
            string sPath = sp.DummyPaht;
            string webPath = sp.WebSiteTemplatePath;
            // Trailing slashes or backslashes are trimmed before one "/" is added, so "tpl/" and
            // "tpl" both give "<DummyPaht>tpl/".
            TplView.TplDirectory = sPath + webPath.TrimEnd(new char[] { '/', '\\' }) + "/";
            Product proclass = new Product();
            proclass.ProductClassListData_Get();
            view.Assign("Product", proclass);
            proclass.ProductClassListData_Get();
            int queryProId = PageRequest.GetInt("q_proId");
            Dictionary<string, Productclass> ProductClassListData = proclass.ProductClassListData;
            Dictionary<string, List<Productclass>> ProductClassListDatas = proclass.ProductClassListDatas;
            // Unknown or absent q_proId values get an empty Productclass, and queryProId is then
            // reset to that object's ID.
            Productclass QueryProductClass = (ProductClassListData.Keys.Contains("id_" + queryProId)) ? ProductClassListData["id_" + queryProId] : new Productclass();
            queryProId = QueryProductClass.ID;
            view.Assign("QueryProductClass", QueryProductClass);
            // This call must come before OrderCompleteHandle because it sets sumprice, ProPrice,
            // PAI, Discount and DiscountPrice. The cart is assigned here, before the order step
            // clears it in the database.
            view.Assign("ShoppingCart", GetShoppingCart(userid));
            view.Assign("SumPrice", sumprice);
            view.Assign("SumIntegral", sumintegral);


            // Builds or finds the order and adds its values to the same view by reference.
            OrderCompleteHandle(ref view);

            
            view.Assign("sp", sp);            
            view.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
            string queryProductClass_level = "1";
            // Takes the key of the last class entry whose ID matches the queried class. The
            // default "1" is used when nothing matches.
            foreach (var c in ProductClassListData)
            {
                view.Assign("Head_ProductClass_" + c.Key, c.Value);
                if (c.Value.ID == QueryProductClass.ID) queryProductClass_level = c.Key;
            }
            view.Assign("QueryProductClass_level", queryProductClass_level);
            // Walks the key's prefixes. "a_b_c" looks up "a_b_c", then "a_b", then "a", and the
            // reverse below orders the list from shortest prefix to full key.
            List<string> arr = queryProductClass_level.Split('_').ToList();
            List<Productclass> QueryProductClasses = new List<Productclass>();
            while (arr.Count > 0)
            {
                QueryProductClasses.Add(ProductClassListData[string.Join("_", arr.ToArray())]);
                arr.RemoveAt(arr.Count - 1);
            }
            QueryProductClasses.Reverse();
            view.Assign("QueryProductClasses", QueryProductClasses);
            foreach (var c in ProductClassListDatas)
                view.Assign("Head_ProductClasses_" + c.Key, c.Value);
            foreach (var c in proclass.ProductPropertyListDatas)
                view.Assign("Head_ProductProperty_" + c.Key, c.Value);

            // Every session entry is exposed to the template under its own session key.
            for (int i = 0; i < Session.Keys.Count; i++)
                view.Assign(Session.Keys[i], Session[i]);
            if (Session["MemberGroup"] != null)
            view.Assign("MemberRank", new BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));
            view.Assign("MemberAccount", memberAccount);
            view.Assign("MemberColor", memberColor);
            view.Assign("MemberInfo", memberInfo);
            view.Assign("MemberRank", memberRank);
            view.Assign("MemberStyle", memberStyle);
            view.Assign("QuameLor", new QuameLorDataContext());
            // The template file path comes from the mould record named "pro_ordercomplete". The
            // view renders it as the page output.
            view.Display(new BLL.SystemInfo.MouldInfo().GetModelName("pro_ordercomplete").WebPagePath, true);
            #endregion
        }
        #endregion
        /// <summary>
        /// Creates the order or finds an existing one, then adds its display values to tpl. It
        /// relies on sumprice, ProPrice, PAI and the discount fields that GetShoppingCart has
        /// already set. It also calls InProOrder, clears the cart, sends the email and calls
        /// UPoints, but only on a fresh insert.
        /// </summary>
        public void OrderCompleteHandle(ref TplView tpl)
        {
            #region 接受页面值 获取地址 派送方式 等设置值
                if (addressId > 0 && deliverId > 0 && terraceId > 0)
                {

                    blladres = adres.GetModelByID(addressId);
                    mdver = dver.GetModelByID(deliverId);
                    mtm = btm.GetModelById(terraceId);
                    // Payment id 100 has no usable stored record, so the payment model is filled
                    // in by hand with the name "货到付款". Its Tmid of 100 becomes the order's
                    // PaymentType.
                    if (terraceId == 100)
                    {
                        mtm.Tmid = 100;
                        mtm.Tmaccount = string.Empty;
                        mtm.Tmexpenses = string.Empty;
                        mtm.Tmgarden = "2";
                        mtm.Tmkey = string.Empty;
                        mtm.Tmname = "货到付款";
                        mtm.Tmputoutid = 1;
                        mtm.Tmputouttypeid = 0;
                        mtm.Tmseller = string.Empty;
                        mtm.Tmsetup = 1;
                        mtm.Tmtaxis = 0;
                    }
                    #endregion
                    // Candidate id for a new order. Its leading part is also the LIKE prefix in
                    // the lookup below.
                    string ordeer = sp.OrderId;
                    //------查询是否此生成订单-------
                    QuameLor.Common.DataBase.DataByPage dbp = order.GetListByPage(" OrderId like '" + ordeer.Substring(0, sp.OrdersText.Length + QuameLor.Common.Common.DEncryptHelper.GetRandomNumber().Length - 2) + "%' and UserId='" + SqlText(userid) + "' and FactPrice=" + (sumprice + mdver.InceptPrice) + " and OrderStatus=0 ");//分页
                    int ovar = 0;
                    if (dbp.DataReader == null)
                    {
                        #region 生成订单信息
                        // No match was found, so a new order is built. The address fields are
                        // copied from the chosen ReceAddress, and the delivery name and freight
                        // come from the Deliver record.
                        bllorder.BusinessmanID = "无发票";//发票号 或者其他
                        bllorder.TotalPrice = ProPrice;//商品总价  折扣前
                        bllorder.Carriage = mdver.InceptPrice;//运费			
                        bllorder.ConsigneeAddress = blladres.Address;
                        bllorder.ConsigneeEmail = blladres.Email;
                        bllorder.ConsigneeFax = blladres.Fax;
                        bllorder.ConsigneeName = blladres.UserName;
                        bllorder.ConsigneePhone = blladres.Phone;
                        // Province, city and borough are stored as one comma-joined string, for
                        // example "P,C,B".
                        bllorder.ConsigneeProvince = blladres.Province + "," + blladres.City + "," + blladres.Borough;
                        bllorder.ConsigneeRealName = blladres.UserName;
                        bllorder.ConsigneeTel = blladres.Mobile;
                        bllorder.ConsigneeZip = blladres.Zip;
                        bllorder.Courier = mdver.Name;// 派送方式
                        bllorder.FactPrice = sumprice + mdver.InceptPrice;
                        bllorder.FanlPrice = (float)sumprice;//返利金额
                        bllorder.Invoice = 0;
                        bllorder.OgisticsStatus = 0;
                        bllorder.OrderDate = DateTime.Now;
                        bllorder.OrderId = ordeer;
                        // A positive cart point sum is stored here, and a negative one is stored
                        // as its absolute value in WhetherCouAndinte below. For example, PAI -30
                        // gives 0 here and "30" there.
                        bllorder.ParvalueAndInte = PAI > 0 ? PAI : 0;
                        bllorder.Payment = sumprice + mdver.InceptPrice;
                        bllorder.PaymentStatus = 0;
                        bllorder.PaymentType = mtm.Tmid.ToString(); //支付方式
                        // Rebate always returns "referrer|amount", so indexes 0 and 1 exist. Its
                        // amount is based on Payment, which includes freight.
                        string[] rbat = Rebate((decimal)bllorder.Payment).Split('|');
                        bllorder.FromWhere = rbat[0].ToString();
                        bllorder.RebateMoney = Convert.ToDecimal(rbat[1].ToString());
                        // OrderType 0 marks an order with no referrer or a zero rebate. Any other
                        // case gets 2.
                        if (bllorder.FromWhere == "0" || bllorder.RebateMoney == 0)
                        {
                            bllorder.OrderType = 0;
                        }
                        else if (bllorder.FromWhere != "0" && bllorder.RebateMoney != 0)
                        {
                            bllorder.OrderType = 2;
                        }
                        bllorder.RebateStatus = 0;
                        bllorder.EarningsTime = QuameLor.Model.ShopAalliance.SystemInfo.WebSetting.EarningsTime;
                        bllorder.RebateTime = DateTime.Now;
                        bllorder.ReceiverId = "0";
                        bllorder.Remark = "无";
                        bllorder.SaleUserID = "无";
                        // Prefers session "dateselect", then "dateinput", then "0". Both keys are
                        // removed at the end of the handler.
                        bllorder.SaleUserType = Session["dateselect"] == null ? Session["dateinput"] == null ? "0" : Session["dateinput"].ToString() : Session["dateselect"].ToString();
                        bllorder.ShopDate = DateTime.Now;
                        bllorder.SuccessTime = DateTime.Now;
                        bllorder.UserId = userid;
                        bllorder.WhetherCouAndinte = (PAI < 0 ? -PAI : 0).ToString();
                        bllorder.OrderStatus = 0;
                        #endregion

                        // A positive return value is treated as success. Anything else skips the
                        // follow-up work and leads to the failure alert below.
                        ovar = order.Add(bllorder);

                        if (ovar > 0)
                        {
                            // The order is reloaded to get its database Id. InProOrder must run
                            // before Clera, because it reads the order lines from the cart rows
                            // that Clera deletes.
                            bllorder = order.GetModel(ordeer);
                            InProOrder(bllorder.Id);

                            card.Clera(userid);
                            try
                            {
                                // Mail errors are swallowed so they cannot stop the order flow.
                                // The points update still runs afterwards.
                                Email(blladres.UserName, ordeer, blladres.Email);
                            }
                            catch { }
                            UPoints(PAI.ToString());
                        }

                    }
                    else
                    {
                        // Reuses the existing order's OrderId and Id. No lines are added, stock is
                        // unchanged and the cart is not cleared.
                        using (SqlDataReader dr = dbp.DataReader)
                        {
                            if (dr.Read())
                            {
                                ordeer = dr["OrderId"].ToString();
                                ovar = int.Parse(dr["Id"].ToString());
                                dr.Close();
                            }
                        }
                    }

                    dbp.Dispose();//释放资源
                    if (ovar > 0)
                    {
                        bllorder = order.GetModel(ordeer);
                        if (Session["dateinput"] != null)
                        {
                            // Date and time placeholders in the delivery name are filled from the
                            // user's "dateinput" values, for display only.
                            mdver.Name = replaceDateTimeInput(mdver.Name, Session["dateinput"].ToString());
                        }
                        tpl.Assign("OrderId", ordeer);
                        tpl.Assign("ProPrice", ProPrice);//商品总价
                        // Multiplied by 10 for display. For example, a factor of 0.85 shows as
                        // 8.5.
                        tpl.Assign("Discount", Discount * 10);//折扣
                        tpl.Assign("DiscountPrice", DiscountPrice);//折扣省下的钱
                        tpl.Assign("SumPrice", Convert.ToDecimal(bllorder.FactPrice));
                        tpl.Assign("Carriage", Convert.ToDecimal(bllorder.Carriage));
                        // IntegralIn and IntegralOut read the two point fields that were split by
                        // sign when the order was built.
                        tpl.Assign("IntegralIn", Convert.ToDecimal(bllorder.WhetherCouAndinte));
                        tpl.Assign("IntegralOut", bllorder.ParvalueAndInte);

                        tpl.Assign("ReceAddress", blladres);
                        tpl.Assign("Deliver", mdver);
                        tpl.Assign("TerraceManage", mtm);
                        tpl.Assign("Orders", bllorder);
                        // Lets the template know the user arrived from the shopping form page.
                        tpl.Assign("ShoppingFormSubmit", Request.UrlReferrer != null && Request.UrlReferrer.ToString().Contains("shoppingform"));
                    }
                    else
                    {
                        // Returns before the session keys are removed, so the date choices survive
                        // a failed attempt.
                        Script.AlertAndRedirect("订单生成失败！", Request.UrlReferrer.ToString());
                        return;
                    }
                    Session.Remove("dateinput");
                    Session.Remove("dateselect");
                }
        }
        #region 用户积分处理
        /// <summary>
        /// 已用积分处理
        /// </summary>
        /// <param name="spoints">积分价值</param>
        public void UPoints(string spoints)
        {
            // Writes session points plus spoints as the member's new total. This happens only when
            // spoints is non-zero and the result is above zero. For example, 500 and "-200" store
            // 300, while 100 and "-150" change nothing. Both values must parse as Int32.
            if (Session["MemberPoints"] != null && !string.IsNullOrEmpty(spoints) && Convert.ToInt32(spoints) != 0 && Convert.ToInt32(Session["MemberPoints"].ToString()) + Convert.ToInt32(spoints) > 0)
            {
                // The member id is read again from MemberInfo rather than the uid field.
                macnt.UpdatePoints(MemberInfo.GetMemeberId().ToString(), (Convert.ToInt32(Session["MemberPoints"].ToString()) + Convert.ToInt32(spoints)).ToString());
            }
        }
        #endregion
        #region Email 邮件发送
        /// <summary>
        /// Sends the order notice using the email template with id 7, and only when that template's
        /// State is 1.
        /// </summary>
        public void Email(string username, string order, string useremail)
        {
            BLL.SystemInfo.EmailTemplate bet = new BLL.SystemInfo.EmailTemplate();
            Model.SystemInfo.EmailTemplate met = new Model.SystemInfo.EmailTemplate();
            met = bet.GetModelByID(7);
            if (met != null)
            {
                if (met.State == 1)
                {
                    MailHelper gmail;
                    string stoemail = string.Empty;
                    string tilmail = string.Empty;
                    gmail = new MailHelper();
                    // An empty address email falls back to the email on the member account for
                    // uid.
                    stoemail = string.IsNullOrEmpty(useremail) ? macnt.GetModel(uid).Email : useremail;
                    tilmail = met.EmailContent;
                    // Replaces the {用户帐号} and {订单号} placeholders with the recipient name and order
                    // number.
                    tilmail = tilmail.Replace("{用户帐号}", username);
                    tilmail = tilmail.Replace("{订单号}", order);
                    gmail.GmailSend(sp.WebSiteName + "网站订单通知", tilmail, stoemail, sp.WebSiteName + "网站");
                }
            }
        }
        #endregion
        #region 返利
        /// <summary>
        /// Returns "referrer|amount". The amount is the referring alliance account's Rate percent
        /// of sumprc, for example Rate 5 on 300 gives "ref|15". Anonymous users, a FromWhere of "0"
        /// or empty, an unknown referrer, or an empty rate all give "0|0".
        /// </summary>
        public string Rebate(decimal sumprc)
        {
            if (uid == 0)
                return "0|0";
            else
            {
                modelcnt = macnt.GetModel(uid);

                string fwhere = modelcnt.FromWhere;
                if (fwhere != "0" &&fwhere!="")
                {
                    decimal retnrebstr = 0;
                    // The account's FromWhere value is the key used to load the alliance member
                    // record.
                    mba = bma.GetPwdModel(fwhere);
                    if (mba != null)
                    {                      
                        if (mba.Rate.ToString() != null && mba.Rate.ToString() != "")
                        {
                            retnrebstr = (Convert.ToDecimal(mba.Rate) / 100) * sumprc;
                            return fwhere + "|" + retnrebstr.ToString();
                        }
                        else
                        {
                            return "0|0";
                        }
                    }
                    else
                    {
                        return "0|0";
                    }
                }
                else
                {
                    return "0|0";
                }
            }
        }
        #endregion
        #region 产品订单列表
        /// <summary>
        /// Copies every cart row of the current user into order lines for orderid. Each product
        /// also gets its pro_AuditCount lowered and its pro_SaleNum raised by the quantity. The
        /// same morderpro instance is reused, but every property is reassigned before each Add.
        /// </summary>
        public void InProOrder(int orderid)
        {
            BLL.Order.CardShopping card = new BLL.Order.CardShopping();
            DataSet dse = card.CardUser("userid='" + SqlText(userid) + "'");//获取用户购物车数据
            for (int j = 0; j < dse.Tables[0].Rows.Count; j++)
            {
                morderpro.AddTime = DateTime.Now;
                morderpro.OrderId = orderid;

                // A comma in productid means one cart row holds several products. The image, name,
                // points, style and yardage columns hold parallel comma lists indexed by the same
                // position.
                if (dse.Tables[0].Rows[j]["productid"].ToString().Contains(','))//大包装显示
                {
                    string[] allproid = dse.Tables[0].Rows[j]["productid"].ToString().Split(',');
                    for (int i = 0; i < allproid.Length; i++)
                    {
                        morderpro.ProClass = prc.GetModelID(Convert.ToInt32(pro.GetModel(Convert.ToInt32(allproid[i])).pro_CID)).Name;
                        morderpro.ProId = Convert.ToInt32(allproid[i]);
                        morderpro.ProImg = dse.Tables[0].Rows[j]["proimageurl"].ToString().Split(',')[i];
                        morderpro.ProName = dse.Tables[0].Rows[j]["proname"].ToString().Split(',')[i];
                        // Only the first product in a bundled row carries the row's price and
                        // quantity. The others are added at price 0 and quantity 1, so their stock
                        // changes by 1.
                        if (i == 0)
                        {
                            morderpro.ProPrice = Convert.ToDecimal(dse.Tables[0].Rows[j]["proprice"].ToString());
                            morderpro.ProNum = Convert.ToDecimal(dse.Tables[0].Rows[j]["quantity"].ToString());
                        }
                        else
                        {
                            morderpro.ProPrice = 0;
                            morderpro.ProNum = 1;
                        }
                        try
                        {
                            // If the points list is shorter than the product list, its first value
                            // is used. Missing style or yardage entries become empty.
                            morderpro.ParvalueAndInte = dse.Tables[0].Rows[j]["ParvalueAndInte"].ToString().Split(',')[i];
                        }
                        catch { morderpro.ParvalueAndInte = dse.Tables[0].Rows[j]["ParvalueAndInte"].ToString().Split(',')[0]; }
                        // The text before the first comma of "type" is the line Type, and the rest
                        // is ProOtherPara. For example, "2,red" gives Type "2" and ProOtherPara
                        // "red". With no comma, ProOtherPara is empty.
                        morderpro.ProOtherPara = (dse.Tables[0].Rows[j]["type"].ToString().IndexOf(',') > 0) ? dse.Tables[0].Rows[j]["type"].ToString().Substring(dse.Tables[0].Rows[j]["type"].ToString().IndexOf(',') + 1) : "";
                        morderpro.Type = dse.Tables[0].Rows[j]["type"].ToString().Split(',')[0];
                        try
                        {
                            morderpro.ProColor = dse.Tables[0].Rows[j]["style"].ToString().Split(',')[i];
                        }
                        catch { morderpro.ProColor = ""; }
                        try
                        {
                            morderpro.ProYardage = dse.Tables[0].Rows[j]["yardage"].ToString().Split(',')[i];
                        }
                        catch { morderpro.ProYardage = ""; }
                        borderpro.Add(morderpro);

                        // The stock update runs once for each product added, using the quantity
                        // just set on the line.
                        SQLServerHelper.ExecuteSql("update mx_product set pro_AuditCount=pro_AuditCount-" + Convert.ToString(morderpro.ProNum) + ", pro_SaleNum=pro_SaleNum+" + Convert.ToString(morderpro.ProNum) + " where pro_ID=" + Convert.ToString(morderpro.ProId));
                    }
                }
                else
                {
                    morderpro.ProClass = prc.GetModelID(Convert.ToInt32(pro.GetModel(Convert.ToInt32(dse.Tables[0].Rows[j]["productid"].ToString())).pro_CID)).Name;
                    morderpro.ProId = Convert.ToInt32(dse.Tables[0].Rows[j]["productid"].ToString());
                    morderpro.ProImg = dse.Tables[0].Rows[j]["proimageurl"].ToString();
                    morderpro.ProName = dse.Tables[0].Rows[j]["proname"].ToString();
                    morderpro.ProNum = Convert.ToDecimal(dse.Tables[0].Rows[j]["quantity"].ToString());
                    morderpro.ParvalueAndInte = dse.Tables[0].Rows[j]["ParvalueAndInte"].ToString();
                    morderpro.ProOtherPara = (dse.Tables[0].Rows[j]["type"].ToString().IndexOf(',') > 0) ? dse.Tables[0].Rows[j]["type"].ToString().Substring(dse.Tables[0].Rows[j]["type"].ToString().IndexOf(',') + 1) : "";
                    morderpro.ProPrice = Convert.ToDecimal(dse.Tables[0].Rows[j]["proprice"].ToString());
                    morderpro.Type = dse.Tables[0].Rows[j]["type"].ToString().Split(',')[0];
                    morderpro.ProColor = dse.Tables[0].Rows[j]["style"].ToString();
                    morderpro.ProYardage = dse.Tables[0].Rows[j]["yardage"].ToString();
                    borderpro.Add(morderpro);

                    SQLServerHelper.ExecuteSql("update mx_product set pro_AuditCount=pro_AuditCount-" + Convert.ToString(morderpro.ProNum) + ", pro_SaleNum=pro_SaleNum+" + Convert.ToString(morderpro.ProNum) + " where pro_ID=" + Convert.ToString(morderpro.ProId));
                }
            }
        }
        #endregion
        #region 获取购物车数据
        /// <summary>
        /// 获取购物车数据
        /// </summary>
        public List<QuameLor.Model.Order.Cart> GetShoppingCart(string userid)
        {
            
            BLL.Order.CardShopping card = new BLL.Order.CardShopping();
            DataSet ds = card.CardUser("userid='" + SqlText(userid) + "' and type in ('0','1','2','3','4')");//获取用户购物车数据
            DataTable dt = new DataTable();
            // A result with no tables leaves dt empty, so the method returns an empty list and
            // zero totals.
            if (ds.Tables.Count > 0) dt = ds.Tables[0];
            List<Model.Order.Cart> list = new List<Model.Order.Cart>();
            sumprice = 0;
            sumintegral = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                Model.Order.Cart c = new Model.Order.Cart();
                c.id = Convert.ToInt32(dr["id"].ToString());
                c.userid = dr["userid"].ToString();
                c.productid = dr["productid"].ToString();
                c.quantity = dr["quantity"].ToString();
                c.style = dr["style"].ToString();
                c.yardage = dr["yardage"].ToString();
                c.proname = dr["proname"].ToString();
                c.sumprice = dr["sumprice"].ToString();
                c.proprice = dr["proprice"].ToString();
                c.datetime = dr["datetime"].ToString();
                c.giftsid = dr["giftsid"].ToString();
                c.ParvalueAndInte = dr["ParvalueAndInte"].ToString();
                c.proimageurl = dr["proimageurl"].ToString();
                c.type = dr["type"].ToString();
                // Only the first product id of a bundled row is used for the extra data.
                QuameLor.Model.Product.ProductInfo m = new QuameLor.BLL.Product.ProductInfo().GetModel(Convert.ToInt32(c.productid.Split(',')[0]));
                // CustomData is "pro_NO|stock|DonateIntegral|IntegralPrice", where stock is
                // AuditCount minus SaleNum. For example, 50 and 12 give "…|38|…".
                c.CustomData = m.pro_NO + "|" + Convert.ToString(Convert.ToInt32(m.pro_AuditCount) - Convert.ToInt32(m.pro_SaleNum));
                c.CustomData += "|" + Convert.ToDecimal(m.pro_DonateIntegral).ToString();
                c.CustomData += "|" + Convert.ToDecimal(m.pro_IntegralPrice).ToString();

                // Rows that list gift ids and whose leading type is below 3 also load those ids'
                // cart rows of non-zero type. Type 1 and type 2 rows become extra CustomData
                // lists, and other types add to the totals.
                if (!string.IsNullOrEmpty(c.giftsid) && c.giftsid != "0" && Convert.ToInt32(c.type.Split(',')[0]) < 3)
                {
                    List<string> urlArr1 = new List<string>();
                    List<string> urlArr2 = new List<string>();
                    string StringSQL = "";
                    // Each gift id is quoted separately, and the leading comma is cut off by
                    // Substring(1) when the IN list is built.
                    foreach (string s in c.giftsid.Split(new string[] { "," }, StringSplitOptions.None))
                        StringSQL += ",'" + SqlText(s) + "'";
                    DataSet ds_P = card.CardUser("userid='" + SqlText(userid) + "' and type!='0' and productid in (" + StringSQL.Substring(1) + ")");
                    if (ds_P.Tables.Count > 0 && ds_P.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drs in ds_P.Tables[0].Rows)
                        {
                            if (drs["type"].ToString() == "1")
                            {
                                // Each entry is "id,name,qty,image,sum". Commas and semicolons in
                                // the name become full-width characters so they cannot split the
                                // entry or the list.
                                urlArr1.Add(drs["productid"] + "," + drs["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + drs["quantity"] + "," + drs["proimageurl"] + "," + drs["sumprice"]);
                            }
                            else if (drs["type"].ToString() == "2")
                            {
                                urlArr2.Add(drs["productid"] + "," + drs["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + drs["quantity"] + "," + drs["proimageurl"] + "," + drs["sumprice"]);
                            }
                            else try
                            {
                                sumprice += Convert.ToDecimal(drs["sumprice"]);
                                sumintegral += Convert.ToInt32(drs["ParvalueAndInte"]);
                            }
                            catch { };
                        }
                        // Appends the type 2 list and then the type 1 list, each joined with ";".
                        c.CustomData += "|" + string.Join(";", urlArr2.ToArray()) + "|" + string.Join(";", urlArr1.ToArray());
                    }
                    ds_P.Dispose();
                }

                list.Add(c);
                // A row whose sum or points do not parse is still listed but is left out of the
                // totals.
                try
                {
                    sumprice += Convert.ToDecimal(c.sumprice);
                    sumintegral += Convert.ToInt32(c.ParvalueAndInte);
                }
                catch { };
            }
            ds.Dispose();
            ProPrice = sumprice;//将商品价格赋给商品总价
            PAI = sumintegral;//将兑换积分赋给商品积分总额

            if (uid != 0)
            {
                Model.Member.MemberAccount userinfo = new BLL.Member.MemberAccount().GetModel(uid);
                if (userinfo != null)
                {
                    // The rank's Discount divided by 100 is the price factor. A factor of 0.85
                    // turns 200 into 170 and gives a DiscountPrice of 30. A factor of 0 leaves the
                    // price unchanged and gives a DiscountPrice of 0.
                    Discount = Convert.ToDecimal(new BLL.Member.MemberRank().GetModel(userinfo.UserGroup).Discount / 100);
                    if (Discount > 0)
                        sumprice = sumprice * Discount;
                    DiscountPrice = ProPrice - sumprice;
                }

            } 
           return list;
        }
        #endregion
        /// <summary>
        /// Replaces each DateTime, Date or Time token in name with the next comma-separated value.
        /// For example, "Ship Date at Time" with "A,B" gives "Ship A at B". Any "$" in name is
        /// removed first because it serves as the split marker. A name without these tokens is
        /// returned as is.
        /// </summary>
        private string replaceDateTimeInput(string name, string value)
        { 
            string item = string.Empty;
            string key = string.Empty;
            if (name.Contains("DateTime"))
            {                 
                key = "DateTime";
            }
            else if (name.Contains("Date"))
            {
                key = "Date";
            }
            else if (name.Contains("Time"))
            {
                key = "Time";
            }          
            if (!string.IsNullOrEmpty(key))
            {
                item = name.Replace("$", "").Replace("DateTime", "$").Replace("Date", "$").Replace("Time", "$");

                string[] litval = value.Split(',');
                string[] litname = item.Split('$');

                name = string.Empty;
                for (int i = 0; i < litname.Length; i++)
                { 
                // A value is used only between pieces, never after the last piece. Surplus values
                // are ignored, and missing ones leave the token out.
                name += litname[i] + ((litval.Length > i && i < (litname.Length-1)) ? litval[i] : "");
                }
            }
            return name;
                         
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal. Null becomes an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }

       
}
