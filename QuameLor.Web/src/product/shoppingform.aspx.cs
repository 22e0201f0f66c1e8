/*
 * Runs a shopping cart and checkout page: it keeps cart rows per owner, answers small posted
 * "Option" requests, and otherwise saves a delivery address or renders the checkout template. The
 * owner key is the member name when the session has MemberID, and host name plus MAC address
 * otherwise. Page_Load sends option requests to Add, Del, Update or GetShoppingCart and then ends
 * the response. GetShoppingCart returns the rows and also sets the page fields sumprice,
 * sumintegral, ProPrice, PAI, Discount and DiscountPrice. Code that reads those totals must
 * therefore call it first. Without an option, the page either redirects to order completion or
 * fills the template with the cart, the deliver() and TerraceManage() HTML, and the category data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using QuameLor.Web.UI;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Web.App_DataAccess;
using QuameLor.BLL.Order;
using System.Text;
using QuameLor.BLL.SystemInfo;
using System.Data;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;

namespace QuameLor.Web.product
{
    public partial class shoppingform : System.Web.UI.Page
    {
        /// <summary>
        /// Member id from MemberInfo, left at 0 for anonymous visitors; GetShoppingCart applies a
        /// rank discount only when this is non-zero.
        /// </summary>
        int uid = 0;
        /// <summary>
        /// Owner key that every cart query filters on: the member name after login, or the
        /// host-name-plus-MAC string for anonymous visitors.
        /// </summary>
        string userid = string.Empty;
        SysParameter sp = new SysParameter();
        /// <summary>
        /// Set by GetShoppingCart to the undiscounted integral total (sumintegral before any member
        /// discount is applied); reported as "pai" in the count JSON.
        /// </summary>
        int PAI = 0;
        /// <summary>
        /// Member rank multiplier, derived as the rank's Discount divided by 100; it stays 0 when
        /// there is no member or no account, and then no discount is applied.
        /// </summary>
        decimal Discount = 0;
        /// <summary>
        /// Amount removed by the member discount, computed as ProPrice minus the discounted
        /// sumprice; it is only set when a member account is found.
        /// </summary>
        decimal DiscountPrice = 0;
        decimal ProPrice = 0;//产品总价
        /// <summary>
        /// Reset and re-summed on every GetShoppingCart call, then multiplied by Discount when that
        /// is positive, so after the call it holds the discounted total.
        /// </summary>
        decimal sumprice = 0; //购物车产品总价
        /// <summary>
        /// Sum of the ParvalueAndInte values of the cart rows, rebuilt by each GetShoppingCart
        /// call.
        /// </summary>
        int sumintegral = 0;
        /// <summary>
        /// Shop settings read once per page instance; its NumberLimit caps the quantities in Add,
        /// and a value of 0 or less means no cap.
        /// </summary>
        QuameLor.Model.SystemInfo.ShopSetting ss = new ShopSetting().GetModel();
        /// <summary>
        /// Supplies the host name and MAC address that together form the anonymous owner key.
        /// </summary>
        QuameLor.Common.RandomUser ru = new QuameLor.Common.RandomUser();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["MemberID"] != null)
            {
                // A logged-in member gets both the numeric id, which is used for the discount, and
                // the member name, which is used as the cart owner key.
                uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
                userid = QuameLor.Web.UI.MemberInfo.GetMemeberName();

                // Rebuilds the anonymous key for this machine. When rows still exist under it,
                // Amend receives that key, the column name "userid" and the member name, so rows
                // added before login are re-tagged with the member name.
                string userid_ = ru.GetHostName() + ru.GetMacAddress();
                if (GetShoppingCart(userid_).Count() > 0)
                {
                    CardShopping cs = new CardShopping();
                    cs.Amend(userid_, "userid", userid);
                }
            }
            else
            {
                // Anonymous owner key: the host name and MAC address joined with no separator.
                userid = ru.GetHostName() + ru.GetMacAddress();
            }
            // A non-empty posted "Option" marks a small request: each branch writes a short body,
            // and Response.End below stops the normal page output.
            if (!string.IsNullOrEmpty(Common.WebPage.PageRequest.GetFormString("Option")))
            {
                string option = Common.WebPage.PageRequest.GetFormString("Option").Trim();
                string id = Common.WebPage.PageRequest.GetFormString("id");
                string type = Common.WebPage.PageRequest.GetFormString("type");
                string time = Common.WebPage.PageRequest.GetFormString("time");
                string quantity = Common.WebPage.PageRequest.GetFormString("quantity");
                string productinfo = Common.WebPage.PageRequest.GetFormString("productinfo");
                string addproductinfo = Common.WebPage.PageRequest.GetFormString("addproductinfo"); //加价商品|id|数量;
                string giftproductinfo = Common.WebPage.PageRequest.GetFormString("giftproductinfo");//赠品信息
                // sclass and suit_id decide in Add whether the entries become one combined "suit"
                // row or separate rows.
                string sclass = Common.WebPage.PageRequest.GetFormString("class"); // 组合类表
                int suit_id = Common.WebPage.PageRequest.GetFormInt("suit_id");  // 组合ID
                if (option == "add")
                {
                    // A suit whose id is not found by ProGifts gets an empty body instead of "ok",
                    // which lets the caller tell the two outcomes apart.
                    if (sclass == "suit")
                        if (new QuameLor.BLL.Product.ProGifts().GetModelByID(suit_id) == null)
                        {
                            Response.Write("");
                            return;
                        }

                    Add(userid, productinfo, addproductinfo, giftproductinfo, sclass, suit_id);
                    Response.Write("ok");
                }
                else if (option == "delete")
                {

                    // Del only touches a row whose id and owner both match, so ids from another
                    // owner are ignored.
                    Del(id, type, time);
                    Response.Write("ok");
                }
                else if (option == "update")
                {

                    Update(quantity, id);
                    Response.Write("ok");
                }
                else if (option.StartsWith("getshoppingcart") && option.Length > 15)
                {
                    // Called before the totals are formatted because this call is what fills
                    // sumprice, sumintegral, PAI, Discount, DiscountPrice and ProPrice.
                    IList<QuameLor.Model.Order.Cart> cart = GetShoppingCart(userid);
                    string str2 = option.Substring(15); // 获取字符串获取方式名
                    switch (str2)
                    {
                        case "count":
                            // Example: two rows totalling 200 with 250 integral, for a member with
                            // multiplier 0.85, writes
                            // {"count":{"count":2,"sumprice":170.00,"sumintegral":250,"pai":250,"discount":0.85,"discountprice":30.00,"proprice":200.00}}.
                            Response.Write("{\"" + str2 + "\":{" + string.Format("\"count\":{0},\"sumprice\":{1:f2},\"sumintegral\":{2},\"pai\":{3},\"discount\":{4},\"discountprice\":{5:f2},\"proprice\":{6:f2}", cart.Count, sumprice, sumintegral, PAI, Discount, DiscountPrice, ProPrice) + "}}");
                            break;
                        default:
                            break;
                    }
                }
                else if (option.StartsWith("get") && option.Length > 3)
                {
                    // Any other "get" option echoes one session value: "getdateinput" writes
                    // Session["dateinput"] when it is set and writes nothing when it is null.
                    if (Session[option.Substring(3)] != null) Response.Write(Session[option.Substring(3)].ToString());
                }
                // Ends the response for every option branch that reaches this point, so the
                // template below is never rendered for option requests.
                Response.End();
            }
            else
            {
                QuameLor.BLL.Member.ReceAddress rece = new QuameLor.BLL.Member.ReceAddress();
                QuameLor.Model.Member.ReceAddress ReceAddress = new QuameLor.Model.Member.ReceAddress();
                // OperID comes from the query string, while the address fields come from the
                // posted form; only a negative OperID lets a new address be stored.
                int OperID = Common.WebPage.PageRequest.GetQueryInt("OperID");
                string UserName = Common.WebPage.PageRequest.GetFormString("txtUserName");
                string Mobile = Common.WebPage.PageRequest.GetFormString("txtMobile");
                string Phone = Common.WebPage.PageRequest.GetFormString("txtPhone");
                string Fax = string.Empty;
                string Province = Common.WebPage.PageRequest.GetFormString("ddlProvince");
                string City = Common.WebPage.PageRequest.GetFormString("ddlCity");
                string Borough = Common.WebPage.PageRequest.GetFormString("ddlBorough");
                string Address = Common.WebPage.PageRequest.GetFormString("txtAddress");
                string Zip = Common.WebPage.PageRequest.GetFormString("txtZip");
                string Email = string.Empty;
                int Stat = 1;
                int AddressID = 0;
                // The model is filled with the posted values before validation, because the
                // template receives it later in either case.
                ReceAddress.UID = uid;
                ReceAddress.UserId = userid;
                ReceAddress.UserName = UserName;
                ReceAddress.Mobile = Mobile;
                ReceAddress.Phone = Phone;
                ReceAddress.Fax = Fax;
                ReceAddress.Province = Province;
                ReceAddress.City = City;
                ReceAddress.Borough = Borough;
                ReceAddress.Address = Address;
                ReceAddress.Zip = Zip;
                ReceAddress.Email = Email;
                ReceAddress.Stat = Stat;
                // A new address is stored only when the name, province, city, borough, street and
                // zip are all present and at least one of mobile or phone is given; the id that
                // Add returns drives the redirect below.
                if (OperID < 0 && !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Province) && !string.IsNullOrEmpty(City) && !string.IsNullOrEmpty(Borough) && !string.IsNullOrEmpty(Address) && !string.IsNullOrEmpty(Zip) && (!string.IsNullOrEmpty(Mobile) || !string.IsNullOrEmpty(Phone)))
                {
                    AddressID = rece.Add(ReceAddress);
                }
                else
                {
                    // When nothing is stored, the contact and location fields are reset: the
                    // regions become "0" and the rest become empty. UID, UserId, UserName and Stat
                    // keep their values for the template.
                    ReceAddress.Mobile = "";
                    ReceAddress.Phone = "";
                    ReceAddress.Fax = "";
                    ReceAddress.Province = "0";
                    ReceAddress.City = "0";
                    ReceAddress.Borough = "0";
                    ReceAddress.Address = "";
                    ReceAddress.Zip = "";
                    ReceAddress.Email = "";
                }

                //获取时差
                if (PageRequest.GetFormInt("dateselect") != -1)
                    Session["dateselect"] = PageRequest.GetFormInt("dateselect");

                //物流公司
                int deliverId = PageRequest.GetFormInt("deliver");
                // deliver and terrace are the values of the radio groups that deliver() and
                // TerraceManage() render on this form.
                int terrace = PageRequest.GetFormInt("terrace");

                // Cleared on every form visit, so Session["dateinput"] is non-null when deliver()
                // calls ToString on it later in this request.
                Session["dateinput"] = string.Empty;

                //是否需要拼接物流配送时间
                if (AddressID > 0 && deliverId > 0 && terrace > 0)
                {
                    // The redirect needs a stored address, a delivery method and a payment
                    // platform, all as positive ids.
                    string deliverName = new QuameLor.BLL.Product.Deliver().GetModelByID(deliverId).Name;
                    // replaceDateTimeInput only changes a name that contains Date, Time or
                    // DateTime. A changed name therefore means this delivery method shows a date
                    // field, and its posted value is kept in the session.
                    if (replaceDateTimeInput(deliverName, string.Empty) != deliverName)
                        Session["dateinput"] = PageRequest.GetFormString("dateinput");

                    // Example: address 12, deliver 3 and terrace 2 give
                    // "?address=12&deliver=3&terrace=2"; Redirect with true ends the current
                    // response.
                    string url = "?address=" + AddressID + "&deliver=" + deliverId + "&terrace=" + terrace;
                    Response.Redirect(sp.DummyPaht + "order/OrderComplete.aspx" + url, true);
                }
                else
                {
                    YZS.ViewEngine.TplView tpl = new YZS.ViewEngine.TplView();
                    // The template directory is a static setting, built from the virtual root plus
                    // the template path with any trailing slash or backslash removed, followed by
                    // "/".
                    YZS.ViewEngine.TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd('/', '\\') + "/";

                    QuameLor.TemplateAction.Data.Product pro = new QuameLor.TemplateAction.Data.Product();
                    pro.ProductClassListData_Get();
                    tpl.Assign("Product", pro);

                    pro.ProductClassListData_Get();
                    int pid = PageRequest.GetInt("q_proId");
                    var h = pro.ProductClassListData;
                    var j = pro.ProductClassListDatas;
                    // A category is looked up under the key "id_" plus the q_proId value; a
                    // missing key gives an empty Productclass, and pid is then taken from that
                    // model.
                    QuameLor.Model.Product.Productclass model = h.Keys.Contains("id_" + pid) ? h["id_" + pid] : new QuameLor.Model.Product.Productclass();
                    pid = model.ID;

                    tpl.Assign("QueryProductClass", model);
                    tpl.Assign("sp", sp);
                    tpl.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");

                    // level_ starts at "1" and becomes the last key whose class ID equals the
                    // selected one, so a class stored under several keys resolves to the key met
                    // last.
                    string level_ = "1";
                    foreach (var kvp in h)
                    {
                        tpl.Assign("Head_ProductClass_" + kvp.Key, kvp.Value);
                        if (kvp.Value.ID == model.ID)
                            level_ = kvp.Key;
                    }

                    tpl.Assign("QueryProductClass_level", level_);

                    // Builds the ancestor chain by dropping trailing "_" parts: "1_4_7" looks up
                    // h["1_4_7"], h["1_4"] and h["1"], then reverses them into root-first order.
                    // Every such prefix must be a key of h.
                    var i = level_.Split('_').ToList();
                    var g = new List<QuameLor.Model.Product.Productclass>();
                    while (i.Count > 0)
                    {
                        g.Add(h[string.Join("_", i.ToArray())]);
                        i.RemoveAt(i.Count - 1);
                    }
                    g.Reverse();
                    tpl.Assign("QueryProductClasses", g);

                    // Each grouped category list and each property list is passed to the template
                    // under its own key, with a "Head_" prefix.
                    foreach (var kvp in j)
                        tpl.Assign("Head_ProductClasses_" + kvp.Key, kvp.Value);

                    foreach (var kvp in pro.ProductPropertyListDatas)
                        tpl.Assign("Head_ProductProperty_" + kvp.Key, kvp.Value);

                    // Every session entry is passed to the template under its session key,
                    // including MemberID and the dateinput value stored above.
                    for (int i1 = 0; i1 < Session.Keys.Count; i1++)
                        tpl.Assign(Session.Keys[i1], Session[i1]);
                    // MemberGroup is parsed with int.Parse, so a stored value that is not a number
                    // throws here.
                    if (Session["MemberGroup"] != null) tpl.Assign("MemberRank", new QuameLor.BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));

                    // The cart must be fetched before SumPrice and SumIntegral are assigned,
                    // because this call is what sets those two fields.
                    tpl.Assign("ShoppingCart", GetShoppingCart(userid));
                    tpl.Assign("SumPrice", sumprice);
                    tpl.Assign("SumIntegral", sumintegral);
                    tpl.Assign("ReceAddress", ReceAddress);
                    // deliver() reads Session["dateinput"], which was reset to an empty string
                    // earlier on this path.
                    tpl.Assign("Deliver", deliver());
                    tpl.Assign("PaymentTerrace", TerraceManage());
                    tpl.Assign("ProductInfoListCookies", pro.GetProductCookies(string.Empty));
                    tpl.Assign("QuameLor", new QuameLorDataContext());

                    // The template file is the page path registered under the name "ShoppingForm".
                    tpl.Display(new QuameLor.BLL.SystemInfo.MouldInfo().GetModelName("ShoppingForm").WebPagePath, false, true);
                }
            }

        }

        private static string SqlQuote(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        #region 购物车
        /// <summary>
        /// Each '|' separated entry is split on '+' into at least ten fields: 0 image, 1 name, 2
        /// style, 3 size, 4 price, 5 type, 6 product id, 7 gifts id, 8 integral, 9 quantity. A suit
        /// request merges its entries into one row; other requests handle main products, then
        /// add-on entries, then gift entries.
        /// </summary>
        public void Add(string UserID, string ProductInfo, string AddProductInfo, string GiftProductInfo, string sclass, int suit_id)
        {
            QuameLor.BLL.Product.ProductInfo pm = new QuameLor.BLL.Product.ProductInfo();
            QuameLor.Model.Product.ProductInfo pro_Info = new QuameLor.Model.Product.ProductInfo();
            QuameLor.BLL.Product.Productclass pc = new QuameLor.BLL.Product.Productclass();
            QuameLor.Model.Product.Productclass prc_m = new QuameLor.Model.Product.Productclass();

            // 购物车产品
            string datetime = DateTime.Now.ToShortDateString() + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + ":" + DateTime.Now.Millisecond;
            string fWhere = string.Empty;
            // Becomes true once an existing suit or main-product row has been updated. Add-on and
            // gift entries take the update path only when this is true and a matching row exists;
            // otherwise they are inserted.
            bool bl = false;
            // One Cart model is reused for every entry, so fields not reassigned in a loop keep
            // values from earlier entries; in the suit branch, type, giftsid and userid are set
            // only once.
            QuameLor.Model.Order.Cart ct = new QuameLor.Model.Order.Cart();
            CardShopping cs = new CardShopping();
            string[] info = ProductInfo.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);  // 产品 

            bool bl1 = sclass == "suit" && suit_id > 0; // 判断组合 class=suit  ,

            // 组合产品
            if (bl1)
            {
                QuameLor.Model.Order.Cart ct1 = new QuameLor.Model.Order.Cart();
                // The package record gives the suit row its type and price; a null result would
                // throw at pm1.Type.
                QuameLor.Model.Product.ProGiftPackage pm1 = new QuameLor.BLL.Product.ProGiftPackage().GetModelByID(suit_id);
                ct1.type = ct.type = Convert.ToString(pm1.Type);  // 0 程序自动加价  1 赠品  2 购买中选购的加价商品  3 组合类赠品  4 组合类产品
                ct1.giftsid = ct.giftsid = Convert.ToString(suit_id);
                ct1.userid = ct.userid = UserID;
                ct1.datetime = ct.datetime = datetime.ToString();
                ct1.productid = ct.productid = ""; // 产品ID
                ct1.proname = ct.proname = ""; // 产品名称
                ct1.yardage = ct.yardage = ""; // 产品尺寸
                ct1.style = ct.style = ""; // 产品样式
                ct1.ParvalueAndInte = ct.ParvalueAndInte = ""; // ParvalueAndInte 参与优惠活动(例:商品1,商品2,商品3)（用户赠送积分折现）
                ct1.proimageurl = ct.proimageurl = ""; // 产品图片
                // A positive package price makes the suit a fixed one-unit row, for example price
                // 120 gives proprice "120", quantity "1" and sumprice "120". Otherwise the price
                // is summed from its items.
                if (pm1.Price > 0)
                {
                    ct1.proprice = ct.proprice = Convert.ToString(pm1.Price);
                    ct1.quantity = ct.quantity = "1";
                    ct1.sumprice = ct.sumprice = Convert.ToString(Convert.ToDecimal(ct.proprice) * Convert.ToInt32(ct.quantity));
                }
                for (int i = 0; i < info.Length; i++)
                {
                    string infos = info[i];
                    string[] product_sinfo = infos.Split(new string[] { "+" }, StringSplitOptions.None);
                    // Suit members must have at least ten fields and a type of "0" or "3"; other
                    // entries are skipped.
                    if (product_sinfo.Length < 10 || (product_sinfo[5] != "0" && product_sinfo[5] != "3")) continue;
                    ct.productid = product_sinfo[6];
                    ct.proname = product_sinfo[1];
                    ct.yardage = product_sinfo[3];
                    ct.style = product_sinfo[2];
                    ct.ParvalueAndInte = product_sinfo[8];
                    ct.proimageurl = product_sinfo[0];
                    if (pm1.Price <= 0)
                    {
                        ct.proprice = Convert.ToString(Convert.ToDecimal(product_sinfo[4]));
                        // Quantity is capped when NumberLimit is positive: a limit of 5 with a
                        // posted 8 gives "5", and a limit of 0 keeps the posted value.
                        ct.quantity = Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(product_sinfo[9]) > Convert.ToInt32(ss.NumberLimit) ? Convert.ToInt32(ss.NumberLimit).ToString() : product_sinfo[9];
                        ct.sumprice = Convert.ToString(Convert.ToDecimal(ct.proprice) * Convert.ToInt32(ct.quantity));
                    }
                    pro_Info = pm.GetModel(Convert.ToInt32(ct.productid));
                    if (pro_Info != null)
                    {
                        string x = "useIntegralPrice=";
                        // An entry carrying "useIntegralPrice=" for a sale-type-1 product stores
                        // the integral price minus the posted integral: 500 minus 200 gives "300".
                        // Otherwise a posted value equal to the donate integral becomes negative
                        // ("50" becomes "-50"), and any other value is cleared.
                        if (info[i].Contains(x) && pro_Info.pro_SaleType == 1)
                        {
                            ct.ParvalueAndInte = (pro_Info.pro_IntegralPrice - Convert.ToDecimal(product_sinfo[8]))+"";
                        }
                        else
                        {
                            if (pro_Info.pro_DonateIntegral == Convert.ToDecimal(ct.ParvalueAndInte))
                            {
                                ct.ParvalueAndInte = "-" + pro_Info.pro_DonateIntegral;
                            }
                            else
                            {
                                ct.ParvalueAndInte = "";
                            }
                        }
                        ct.proimageurl = pro_Info.pro_Thumbnail ;
                    }
                    else
                    {
                        continue;
                    }
                    // Each member adds its value followed by a comma to the combined row, for
                    // example "12,15,", and the trailing comma is trimmed after the loop.
                    ct1.productid = ct1.productid + ct.productid + ",";
                    ct1.proname = ct1.proname + ct.proname + ",";
                    ct1.yardage = ct1.yardage + ct.yardage + ",";
                    ct1.style = ct1.style + ct.style + ",";
                    ct1.ParvalueAndInte = ct1.ParvalueAndInte + ct.ParvalueAndInte + ",";
                    ct1.proimageurl = ct1.proimageurl + ct.proimageurl + ",";
                    if (pm1.Price <= 0)
                    {
                        // With no fixed package price, unit prices and line totals add up across
                        // members, while the quantity is taken from the entry at index 0.
                        ct1.proprice = Convert.ToString(Convert.ToDecimal(ct1.proprice) + Convert.ToDecimal(ct.proprice));
                        if (i == 0) ct1.quantity = ct.quantity;
                        ct1.sumprice = Convert.ToString(Convert.ToDecimal(ct1.sumprice) + Convert.ToDecimal(ct.sumprice));
                    }
                }
                ct1.productid = ct1.productid.TrimEnd(',');
                ct1.proname = ct1.proname.TrimEnd(',');
                ct1.yardage = ct1.yardage.TrimEnd(',');
                ct1.style = ct1.style.TrimEnd(',');
                ct1.ParvalueAndInte = ct1.ParvalueAndInte.TrimEnd(',');
                ct1.proimageurl = ct1.proimageurl.TrimEnd(',');
                int count = 0;
                // Adds up the comma-separated integral pieces and skips empty ones: "-50,300"
                // gives 250.
                string[] r = ct1.ParvalueAndInte.Split(',');
                for (int i = 0; i < r.Length; i++)
                {
                    string G = r[i];
                    if (!string.IsNullOrEmpty(G)) count += Convert.ToInt32(G);
                }
                ct1.ParvalueAndInte = count.ToString();
                if (ct1.ParvalueAndInte == "-0") ct1.ParvalueAndInte = "0";
                // A suit row matches on product ids, style, size, owner, type and package id. A
                // new row is inserted; an existing row is changed in place with SQL expressions.
                if (cs.Exists(ct1.productid, ct1.style, ct1.yardage, UserID, ct1.type, ct1.giftsid) == false)
                {
                    cs.Add(ct1);
                }
                else
                {
                    fWhere = " where userid='" + SqlQuote(UserID) + "' and productid='" + SqlQuote(ct1.productid) + "' ";
                    // A quantity above the limit is written as the limit. Otherwise SQL adds to
                    // the stored text value: stored "2" plus 3 becomes "5".
                    if (Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(ct1.quantity) > Convert.ToInt32(ss.NumberLimit))
                        cs.UpdateQuantity("quantity", Convert.ToInt32(ss.NumberLimit).ToString(), fWhere);
                    else
                        cs.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + Convert.ToInt32(ct1.quantity) + ")", fWhere);
                    cs.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + ct1.ParvalueAndInte + ")", fWhere);
                    cs.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + ct1.sumprice + ")", fWhere);
                    if (!string.IsNullOrEmpty(ct1.giftsid) && ct.giftsid != "0") cs.UpdateQuantity("giftsid", ct1.giftsid, fWhere);
                    bl = true;
                }
            }
            else
            {
                // 默认产品
                for (int i = 0; i < info.Length; i++)
                {
                    string infos = info[i];
                    string[] product_sinfo = infos.Split(new string[] { "+" }, StringSplitOptions.None);
                    // Main products need at least ten fields, type "0" and a quantity above zero;
                    // other entries are skipped.
                    if (product_sinfo.Length < 10 || product_sinfo[5] != "0" || Convert.ToInt32(product_sinfo[9]) <= 0) continue;
                    ct.productid = product_sinfo[6];
                    ct.proname = product_sinfo[1];
                    ct.yardage = product_sinfo[3];
                    ct.style = product_sinfo[2];
                    ct.ParvalueAndInte = product_sinfo[8];
                    ct.proimageurl = product_sinfo[0];
                    ct.proprice = Convert.ToString(Convert.ToDecimal(product_sinfo[4]));
                    ct.quantity = Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(product_sinfo[9]) > Convert.ToInt32(ss.NumberLimit) ? Convert.ToInt32(ss.NumberLimit).ToString() : product_sinfo[9];
                    ct.sumprice = Convert.ToString(Convert.ToDecimal(ct.proprice) * Convert.ToInt32(ct.quantity));
                    ct.type = product_sinfo[5];
                    ct.giftsid = product_sinfo[7];
                    ct.userid = UserID;
                    ct.datetime = datetime.ToString();
                    // The stored product decides the final price; an unknown product id gives null
                    // and the entry is skipped without a row.
                    pro_Info = pm.GetModel(Convert.ToInt32(ct.productid));
                    if (pro_Info != null)
                    {
                        string x = "useIntegralPrice=";
                        if (info[i].Contains(x) && pro_Info.pro_SaleType == 1)
                        {
                            ct.ParvalueAndInte = pro_Info.pro_IntegralPrice - Convert.ToDecimal(product_sinfo[8])+"";
                        }
                        else
                        {
                            if (pro_Info.pro_DonateIntegral == Convert.ToDecimal(ct.ParvalueAndInte))
                            {
                                ct.ParvalueAndInte = "-" + pro_Info.pro_DonateIntegral;
                            }
                            else
                            {
                                ct.ParvalueAndInte = "";
                            }
                            // For products with Pro_isInvocation 0, the category's nowPrice and
                            // points replace the posted values: posted 99 against nowPrice 89 with
                            // quantity 2 gives proprice "89" and sumprice "178".
                            if (pro_Info.Pro_isInvocation == 0)
                            {
                                prc_m = pc.GetModelID(Convert.ToInt32(pro_Info.pro_CID));
                                if (prc_m.nowPrice != Convert.ToDecimal(ct.proprice)) ct.proprice =prc_m.nowPrice + "";
                                ct.sumprice = (prc_m.nowPrice * Convert.ToInt32(ct.quantity))+"";
                                // The integral becomes the category points unless it already
                                // equals them, so a donate value set above survives only when it
                                // matches the points.
                                if (string.IsNullOrEmpty(ct.ParvalueAndInte) || prc_m.points != Convert.ToDecimal(ct.ParvalueAndInte)) ct.ParvalueAndInte = prc_m.points + "";
                            }
                            else
                            {
                                //商品自己的商城价，不取提交的价格
                                ct.proprice = pro_Info.pro_ShopPrice + "";
                                ct.sumprice = (pro_Info.pro_ShopPrice * Convert.ToInt32(ct.quantity)) + "";
                            }
                        }

                        ct.proimageurl = pro_Info.pro_Thumbnail;
                        // A donate integral of 0 produces "-0" above; it is normalised to "0" so
                        // the SQL integer conversion and the totals read a plain zero.
                        if (ct.ParvalueAndInte == "-0") ct.ParvalueAndInte = "0";
                    }
                    else
                    {
                        continue;
                    }
                    if (ct.type == "0")
                    {
                        // Main products match an existing row on product id, style, size and
                        // owner; a match updates that row instead of inserting a duplicate.
                        if (cs.Exists(Convert.ToInt32(ct.productid), ct.style, ct.yardage, UserID) == false)
                        {
                            cs.Add(ct);
                        }
                        else
                        {
                            // The update filter uses only the owner and product id, so every row
                            // of that product for this owner is changed, whatever its style or
                            // size.
                            fWhere = " where userid='" + SqlQuote(UserID) + "' and productid='" + SqlQuote(ct.productid) + "' ";
                            if (Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(ct.quantity) > Convert.ToInt32(ss.NumberLimit))
                                cs.UpdateQuantity("quantity", Convert.ToInt32(ss.NumberLimit).ToString(), fWhere);
                            else
                                cs.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + Convert.ToInt32(ct.quantity) + ")", fWhere);
                            // A blank integral is sent as 0 so the SQL addition stays well-formed.
                            cs.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + (string.IsNullOrEmpty(ct.ParvalueAndInte) ? "0" : ct.ParvalueAndInte) + ")", fWhere);
                            cs.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + ct.sumprice + ")", fWhere);
                            // giftsid is written as a quoted literal, with its quotes doubled by
                            // SqlQuote.
                            if (!string.IsNullOrEmpty(ct.giftsid) && ct.giftsid != "0") cs.UpdateQuantity("giftsid", "'" + SqlQuote(ct.giftsid) + "'", fWhere);
                            bl = true;
                        }
                    }
                    else
                    {
                        cs.Add(ct);
                    }

                }

                // 加价购产品
                if (!string.IsNullOrEmpty(AddProductInfo))
                {
                    info = AddProductInfo.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);  // 产品 
                    for (int i = 0; i < info.Length; i++)
                    {
                        string infos = info[i];
                        string[] product_sinfo = infos.Split(new string[] { "+" }, StringSplitOptions.None);
                        // Add-on entries must carry type "2"; they are priced like main products,
                        // except that products with a non-zero Pro_isInvocation keep the posted
                        // price.
                        if (product_sinfo.Length < 10 || product_sinfo[5] != "2") continue;
                        ct.productid = product_sinfo[6];
                        ct.proname = product_sinfo[1];
                        ct.yardage = product_sinfo[3];
                        ct.style = product_sinfo[2];
                        ct.ParvalueAndInte = product_sinfo[8];
                        ct.proimageurl = product_sinfo[0];
                        ct.proprice = Convert.ToString(Convert.ToDecimal(product_sinfo[4]));
                        ct.quantity = Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(product_sinfo[9]) > Convert.ToInt32(ss.NumberLimit) ? Convert.ToInt32(ss.NumberLimit).ToString() : product_sinfo[9];
                        ct.sumprice = Convert.ToString(Convert.ToDecimal(ct.proprice) * Convert.ToInt32(ct.quantity));
                        ct.type = product_sinfo[5];
                        ct.giftsid = product_sinfo[7];
                        ct.userid = UserID;
                        ct.datetime = datetime.ToString();
                        pro_Info = pm.GetModel(Convert.ToInt32(ct.productid));
                        if (pro_Info != null)
                        {
                            string x = "useIntegralPrice=";
                            if (info[i].Contains(x) && pro_Info.pro_SaleType == 1)
                            {
                                ct.ParvalueAndInte = pro_Info.pro_IntegralPrice - Convert.ToDecimal(product_sinfo[8]) + "";
                            }
                            else
                            {
                                if (pro_Info.pro_DonateIntegral == Convert.ToDecimal(ct.ParvalueAndInte))
                                {
                                    ct.ParvalueAndInte = "-" + pro_Info.pro_DonateIntegral;
                                }
                                else
                                {
                                    ct.ParvalueAndInte = "";
                                }

                                if (pro_Info.Pro_isInvocation == 0)
                                {
                                    prc_m = pc.GetModelID(Convert.ToInt32(pro_Info.pro_CID));
                                    if (prc_m.nowPrice != Convert.ToDecimal(ct.proprice)) ct.proprice = prc_m.nowPrice + "";
                                    ct.sumprice = (prc_m.nowPrice * Convert.ToInt32(ct.quantity)) + "";
                                    if (string.IsNullOrEmpty(ct.ParvalueAndInte) || prc_m.points != Convert.ToDecimal(ct.ParvalueAndInte)) ct.ParvalueAndInte = prc_m.points + "";
                                }
                            }
                            ct.proimageurl = pro_Info.pro_Thumbnail;
                            if (ct.ParvalueAndInte == "-0") ct.ParvalueAndInte = "0";
                        }
                        else
                        {
                            continue;
                        }
                        if (ct.type == "2")
                        {
                            // Inserted unless a matching row exists and a main-product update has
                            // already happened in this call.
                            if (cs.Exists(Convert.ToInt32(ct.productid), ct.style, ct.yardage, UserID) == false || bl == false)
                            {
                                cs.Add(ct); // 赠品表插入数据
                            }
                            else
                            {
                                fWhere = " where userid='" + SqlQuote(UserID) + "' and productid='" + SqlQuote(ct.productid) + "' ";
                                if (Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(ct.quantity) > Convert.ToInt32(ss.NumberLimit))
                                    cs.UpdateQuantity("quantity", Convert.ToInt32(ss.NumberLimit).ToString(), fWhere);
                                else
                                    cs.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + Convert.ToInt32(ct.quantity) + ")", fWhere);
                                cs.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + (string.IsNullOrEmpty(ct.ParvalueAndInte) ? "0" : ct.ParvalueAndInte) + ")", fWhere);
                                cs.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + ct.sumprice + ")", fWhere);
                                if (!string.IsNullOrEmpty(ct.giftsid) && ct.giftsid != "0") cs.UpdateQuantity("giftsid", "'" + SqlQuote(ct.giftsid) + "'", fWhere);
                            }
                        }
                    }
                }
                // 赠品
                if (!string.IsNullOrEmpty(GiftProductInfo))
                {
                    info = GiftProductInfo.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);  // 产品 
                    for (int i = 0; i < info.Length; i++)
                    {
                        string infos = info[i];
                        string[] product_sinfo = infos.Split(new string[] { "+" }, StringSplitOptions.None);
                        // Gift entries must carry type "1"; the pricing and the insert-or-update
                        // rules match the add-on loop above.
                        if (product_sinfo.Length < 10 || product_sinfo[5] != "1") continue;
                        ct.productid = product_sinfo[6];
                        ct.proname = product_sinfo[1];
                        ct.yardage = product_sinfo[3];
                        ct.style = product_sinfo[2];
                        ct.ParvalueAndInte = product_sinfo[8];
                        ct.proimageurl = product_sinfo[0];
                        ct.proprice = Convert.ToString(Convert.ToDecimal(product_sinfo[4]));
                        ct.quantity = Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(product_sinfo[9]) > Convert.ToInt32(ss.NumberLimit) ? Convert.ToInt32(ss.NumberLimit).ToString() : product_sinfo[9];
                        ct.sumprice = Convert.ToString(Convert.ToDecimal(ct.proprice) * Convert.ToInt32(ct.quantity));
                        ct.type = product_sinfo[5];
                        ct.giftsid = product_sinfo[7];
                        ct.userid = UserID;
                        ct.datetime = datetime.ToString();
                        pro_Info = pm.GetModel(Convert.ToInt32(ct.productid));
                        if (pro_Info != null)
                        {
                            string x = "useIntegralPrice=";
                            if (info[i].Contains(x) && pro_Info.pro_SaleType == 1)
                            {
                                ct.ParvalueAndInte = pro_Info.pro_IntegralPrice - Convert.ToDecimal(product_sinfo[8]) + "";
                            }
                            else
                            {
                                if (pro_Info.pro_DonateIntegral == Convert.ToDecimal(ct.ParvalueAndInte))
                                {
                                    ct.ParvalueAndInte = "-" + pro_Info.pro_DonateIntegral;
                                }
                                else
                                {
                                    ct.ParvalueAndInte = "";
                                }
                                if (pro_Info.Pro_isInvocation == 0)
                                {
                                    prc_m = pc.GetModelID(Convert.ToInt32(pro_Info.pro_CID));
                                    if (prc_m.nowPrice != Convert.ToDecimal(ct.proprice)) ct.proprice = prc_m.nowPrice + "";
                                    ct.sumprice = (prc_m.nowPrice * Convert.ToInt32(ct.quantity)) + "";
                                    if (string.IsNullOrEmpty(ct.ParvalueAndInte) || prc_m.points != Convert.ToDecimal(ct.ParvalueAndInte)) ct.ParvalueAndInte = prc_m.points + "";
                                }
                            }
                            ct.proimageurl = pro_Info.pro_Thumbnail;
                            if (ct.ParvalueAndInte == "-0") ct.ParvalueAndInte = "0";
                        }
                        else
                        {
                            continue;
                        }
                        if (ct.type == "1")
                        {
                            if (cs.Exists(Convert.ToInt32(ct.productid), ct.style, ct.yardage, UserID) == false || bl == false)
                            {
                                cs.Add(ct); // 赠品表插入数据
                            }
                            else
                            {
                                fWhere = " where userid='" + SqlQuote(UserID) + "' and productid='" + SqlQuote(ct.productid) + "' ";
                                if (Convert.ToInt32(ss.NumberLimit) > 0 && Convert.ToInt32(ct.quantity) > Convert.ToInt32(ss.NumberLimit))
                                    cs.UpdateQuantity("quantity", Convert.ToInt32(ss.NumberLimit).ToString(), fWhere);
                                else
                                    cs.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + Convert.ToInt32(ct.quantity) + ")", fWhere);
                                cs.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + (string.IsNullOrEmpty(ct.ParvalueAndInte) ? "0" : ct.ParvalueAndInte) + ")", fWhere);
                                cs.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + ct.sumprice + ")", fWhere);
                                if (!string.IsNullOrEmpty(ct.giftsid) && ct.giftsid != "0") cs.UpdateQuantity("giftsid", "'" + SqlQuote(ct.giftsid) + "'", fWhere);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A non-numeric id returns without changes. The row is fetched by both owner and id, so
        /// only the owner's own row is deleted.
        /// </summary>
        public void Del(string id, string type, string time)
        {
            CardShopping cs = new CardShopping();
            int cartId;
            if (!int.TryParse(id, out cartId)) return;
            DataSet ds = cs.CardUser("userid='" + SqlQuote(userid) + "' and id=" + cartId + " ");
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) // 删除 购物车 对应的赠品
            {
                foreach (DataRow rw in ds.Tables[0].Rows)
                {
                    // After the row itself is deleted, its comma-separated giftsid list is used to
                    // remove related non-main rows of the same owner.
                    cs.Delete(rw["id"].ToString(), type, time);
                    string giftid = rw["giftsid"].ToString();
                    if (!string.IsNullOrEmpty(giftid) && giftid != "0")
                    {
                        List<string> list = new List<string>();
                        string Productids = "";
                        string[] ids = giftid.Split(new string[] { "," }, StringSplitOptions.None);
                        // Turns "12,15" into ",'12','15'"; Substring(1) then drops the leading
                        // comma for the IN list.
                        foreach (string gid in ids) Productids = Productids + ",'" + SqlQuote(gid) + "'";
                        DataSet ds1 = cs.CardUser("userid='" + SqlQuote(userid) + "' and type!='0' and productid in (" + Productids.Substring(1) + ")");
                        if (ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow rw1 in ds1.Tables[0].Rows)
                            {
                                list.Add(rw1["id"].ToString());
                            }
                            // The ids of all matched rows are joined with commas and deleted in a
                            // single call.
                            cs.Delete(string.Join(",", list.ToArray()));
                        }
                        ds1.Dispose();
                    }
                }
            }
            ds.Dispose();
        }
        public void Update(string quantity, string id)
        {
            CardShopping cs = new CardShopping();
            int qty, cartId;
            // Non-numeric input, a quantity of zero or less, or a row owned by someone else all
            // return without changing anything.
            if (!int.TryParse(quantity, out qty) || !int.TryParse(id, out cartId)) return;
            if (qty <= 0) return;
            DataSet ds = cs.CardUser("userid='" + SqlQuote(userid) + "' and id=" + cartId + " ");
            bool owned = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
            ds.Dispose();
            if (!owned) return;
            // Rescales the integral by the new quantity over the stored one, and must run before
            // the quantity changes: 300 at quantity 3 becomes 300*5/3 = 500 for a new quantity of
            // 5.
            cs.UpdateQuantitySum(" ParvalueAndInte=convert(varchar(50), convert(int,ParvalueAndInte)*" + qty + "/convert(int,quantity)) ", id);
            // Then writes the new quantity and recomputes sumprice as proprice times that
            // quantity.
            cs.UpdateQuantitySum(" quantity='" + qty + "',sumprice=(convert(decimal,proprice)*" + qty + ") ", id);
        }
        #endregion

        #region 物流公司
        /// <summary>
        /// 配送方式
        /// </summary>
        /// <returns></returns>
        public string deliver()
        {
            QuameLor.BLL.Product.Deliver dt = new QuameLor.BLL.Product.Deliver();
            List<QuameLor.Model.Product.Deliver> list = new List<QuameLor.Model.Product.Deliver>();
            string price = "0";

            StringBuilder strTb = new StringBuilder();
            list = dt.GetAll();
            strTb.Append("<table width=\"99%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
            // One radio row per delivery method, with the first one pre-checked; the label ids and
            // hidden inceptPrice ids are numbered from 1, so both match deliverN.
            for (int j = 0; j < list.Count; j++)
            {
                strTb.Append("<tr>");
                if (j == 0)
                {
                    price = list[j].InceptPrice.ToString();
                    strTb.Append("<td><input type=\"radio\" name=\"deliver\" id=\"deliver" + (j + 1) + "\" value=\"" + list[j].ID + "\" checked=\"checked\" />");
                }
                else
                {
                    strTb.Append("<td><input type=\"radio\" name=\"deliver\" id=\"deliver" + (j + 1) + "\" value=\"" + list[j].ID + "\" />");
                }

                // The method name goes through replaceDateTimeInput with the current
                // Session["dateinput"], so a name containing Date or Time shows an input already
                // filled with that value.
                strTb.Append("\r\n<label for=\"deliver" + (j + 1) + "\">" + replaceDateTimeInput(list[j].Name, Session["dateinput"].ToString()) + " -- <b>" + list[j].Description + "</b> （费用：￥" + string.Format("{0:f2}", list[j].InceptPrice) + "）</label>");

                // The fee is also written as a hidden field with two decimals, so 8 is written as
                // "8.00".
                strTb.Append("\r\n<input type=\"hidden\" name=\"inceptPrice\" id=\"inceptPrice" + (j + 1) + "\" value=\"" + string.Format("{0:f2}", list[j].InceptPrice) + "\" />");
                strTb.Append("</td>");
                strTb.Append("</tr>");
            }
            strTb.Append("</table>");
            return strTb.ToString();
        }
        /// <summary>
        /// 时间格式化
        /// </summary>
        /// <param name="name">需要替换都属性显示数据</param>
        /// <returns></returns>
        private string replaceDateTimeInput(string name, string value)
        {
            string value_fmt = string.Empty;
            string key = string.Empty;

            // "DateTime" is tested first because it contains both "Date" and "Time"; testing
            // "Date" first would leave "Time" in the label.
            if (name.Contains("DateTime"))
            {
                key = "DateTime";
                // The picker options allow a date from today up to 360 days ahead; the DateTime
                // variant also sets 8:00 as the earliest and 18:00 as the latest time.
                value_fmt = "{dateFmt:'yyyy/M/d H:mm:ss',minDate:'%y/%M/{%d} 8:00:00',maxDate:'%y/%M/{%d+360} 18:00:00'}";
            }
            else if (name.Contains("Date"))
            {
                key = "Date";
                value_fmt = "{dateFmt:'yyyy/M/d',minDate:'%y/%M/{%d}',maxDate:'%y/%M/{%d+360}'}";
            }
            else if (name.Contains("Time"))
            {
                key = "Time";
                value_fmt = "{dateFmt:'H:mm:ss'}";
            }
            // Every occurrence of the key is replaced: "Pickup Date" becomes "Pickup " plus a
            // dateinput text box that opens WdatePicker with the chosen format. A name with no key
            // is returned unchanged, which Page_Load relies on to detect date fields.
            return string.IsNullOrEmpty(key) ? name : name.Replace(key, "<input name=\"dateinput\" class=\"Wdate\" type=\"text\" value=\"" + value + "\" onClick=\"WdatePicker(" + value_fmt + ")\" />");
        }
        #endregion

        /// <summary>
        /// 获取购物车列表  并算出总价
        /// </summary>
        /// <returns></returns>
        public List<QuameLor.Model.Order.Cart> GetShoppingCart(string userid)
        {
            CardShopping csp = new CardShopping();
            // Loads only this owner's rows of types 0 to 4; the two running totals are reset
            // before the loop, so repeated calls do not add up.
            DataSet ds = csp.CardUser("userid='" + SqlQuote(userid) + "' and type in ('0','1','2','3','4')"); // 获取购物车数据
            DataTable dt = new DataTable();
            if (ds.Tables.Count > 0) dt = ds.Tables[0];
            List<QuameLor.Model.Order.Cart> cartlist = new List<QuameLor.Model.Order.Cart>();
            sumprice = 0;
            sumintegral = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow rw = dt.Rows[i];
                QuameLor.Model.Order.Cart cart = new QuameLor.Model.Order.Cart();
                cart.id = Convert.ToInt32(rw["id"].ToString());
                cart.userid = rw["userid"].ToString();
                cart.productid = rw["productid"].ToString();
                cart.quantity = rw["quantity"].ToString();
                cart.style = rw["style"].ToString();
                cart.yardage = rw["yardage"].ToString();
                cart.proname = rw["proname"].ToString();
                cart.sumprice = rw["sumprice"].ToString();
                cart.proprice = rw["proprice"].ToString();
                cart.datetime = rw["datetime"].ToString();
                cart.giftsid = rw["giftsid"].ToString();
                cart.ParvalueAndInte = rw["ParvalueAndInte"].ToString();
                cart.proimageurl = rw["proimageurl"].ToString();
                cart.type = rw["type"].ToString();

                QuameLor.BLL.Product.ProductInfo pm = new QuameLor.BLL.Product.ProductInfo();
                // Suit rows hold several comma-separated ids, and only the first one is used to
                // look up stock and integral details.
                QuameLor.Model.Product.ProductInfo p = pm.GetModel(QuameLor.Common.Common.StringHelper.StringToInt(cart.productid.Split(',')[0]));
                if (p != null)
                {
                    // CustomData holds the product number, stock, donate integral and integral
                    // price, for example "P01|70|50|500", where stock is the audit count 100 minus
                    // 30 sold.
                    cart.CustomData = p.pro_NO + "|" + (Convert.ToInt32(p.pro_AuditCount) - Convert.ToInt32(p.pro_SaleNum));
                    cart.CustomData = cart.CustomData + "|" + Convert.ToDecimal(p.pro_DonateIntegral).ToString();
                    cart.CustomData = cart.CustomData + "|" + Convert.ToDecimal(p.pro_IntegralPrice).ToString();
                }
                // 判断是否为载入的赠品
                if (!string.IsNullOrEmpty(cart.giftsid) && cart.giftsid != "0" && Convert.ToInt32(cart.type.Split(',')[0]) >= 3)
                {
                    List<string> gift = new List<string>();
                    List<string> suit = new List<string>();
                    string Productids = "";
                    string[] ids = cart.giftsid.Split(new string[] { "," }, StringSplitOptions.None);
                    foreach (string gid in ids) Productids = Productids + ",'" + SqlQuote(gid) + "'";
                    // 获取套餐的赠品与加价商品从购物车中获取
                    DataSet ds1 = csp.CardUser("userid='" + SqlQuote(userid) + "' and type!='0' and productid in (" + Productids.Substring(1) + ")");
                    if (ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow rw1 in ds1.Tables[0].Rows)
                        {
                            if (rw1["type"].ToString() == "1")
                            {
                                // Each linked item is written as
                                // "id,name,quantity,image,sumprice"; commas and semicolons in
                                // names become full-width characters so they cannot break the ","
                                // and ";" separators.
                                gift.Add(rw1["productid"] + "," + rw1["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + rw1["quantity"] + "," + rw1["proimageurl"] + "," + rw1["sumprice"]);
                            }
                            else if (rw1["type"].ToString() == "2")
                            {
                                suit.Add(rw1["productid"] + "," + rw1["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + rw1["quantity"] + "," + rw1["proimageurl"] + "," + rw1["sumprice"]);
                            }
                            else try
                            {
                                // Linked rows that are neither gifts nor add-ons count toward the
                                // totals here, and a value that cannot be parsed is skipped.
                                sumprice += Convert.ToDecimal(rw1["sumprice"]); // 获取购物车产品总价格
                                sumintegral += Convert.ToInt32(rw1["ParvalueAndInte"]);// 获取购物车产品总可获积分
                            }
                            catch { }
                        }
                        // The add-on list and then the gift list are appended, so CustomData ends
                        // with "|add-ons|gifts", each list joined with ";".
                        cart.CustomData += "|" + string.Join(";", suit.ToArray()) + "|" + string.Join(";", gift.ToArray()); // 赠品信息放在原来自定义字段里
                    }
                    ds1.Dispose();
                }
                cartlist.Add(cart);

                try
                {
                    // If the price parses but the integral does not, the price is still counted
                    // and only the integral is skipped.
                    sumprice += Convert.ToDecimal(cart.sumprice); // 获取购物车产品总价格
                    sumintegral += Convert.ToInt32(cart.ParvalueAndInte);// 获取购物车产品总可获积分
                }
                catch { }
            }
            ds.Dispose();
            // ProPrice and PAI keep the undiscounted totals before the member multiplier changes
            // sumprice.
            ProPrice = sumprice; // 获取产品总价格
            PAI = sumintegral;
            if (uid != 0)
            {
                QuameLor.Model.Member.MemberAccount mem = new QuameLor.BLL.Member.MemberAccount().GetModel(uid);
                if (mem != null) // 计算折扣
                {
                    // With a multiplier of 0.85 and a 200 total, sumprice becomes 170 and
                    // DiscountPrice 30; a multiplier of 0 leaves the total unchanged.
                    Discount = Convert.ToDecimal(new QuameLor.BLL.Member.MemberRank().GetModel(mem.UserGroup).Discount / 100);
                    if (Discount > 0) sumprice = sumprice * Discount;
                    DiscountPrice = ProPrice - sumprice;  // 会员优惠 
                }
            }

            return cartlist;
        }

        #region 付款方式
        public string TerraceManage()
        {
            QuameLor.BLL.SystemInfo.TerraceManage tm = new QuameLor.BLL.SystemInfo.TerraceManage();
            List<QuameLor.Model.SystemInfo.TerraceManage> tmlist = new List<QuameLor.Model.SystemInfo.TerraceManage>();
            StringBuilder tmtxt = new StringBuilder();

            tmtxt.Append("<table width=\"99%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">");
            tmlist = tm.GetAll();
            // One radio row per payment platform in the "terrace" group, with the first one
            // pre-selected.
            for (int i = 0; i < tmlist.Count; i++)
            {
                tmtxt.Append("<tr>");
                if (i == 0)
                {
                    tmtxt.Append("<td><input type=\"radio\" name=\"terrace\" value=\"" + tmlist[i].Tmid + "\" checked=\"ture\" />");
                }
                else
                {
                    tmtxt.Append("<td><input type=\"radio\" name=\"terrace\" value=\"" + tmlist[i].Tmid + "\" />");
                }

                // Tmgarden "2" adds a details table when the name contains "银行" (bank) or "邮政"
                // (postal); other values show the name alone.
                if (tmlist[i].Tmgarden == "1")
                {
                    tmtxt.Append(tmlist[i].Tmname == null ? "" : tmlist[i].Tmname);
                }
                else if (tmlist[i].Tmgarden == "2")
                {
                    tmtxt.Append(tmlist[i].Tmname == null ? "" : tmlist[i].Tmname);
                    if (tmlist[i].Tmname.Contains("银行"))
                    {
                        tmtxt.Append("<table width=\"85%\" style=\"margin-left:20px\">");
                        tmtxt.Append("<tr >");
                        tmtxt.Append("<td >");
                        // For bank entries, Tmseller is shown as the bank, Tmkey as the account
                        // number, Tmaccount as the payee and Tmexpenses as the remark.
                        tmtxt.Append("开户银行：" + tmlist[i].Tmseller + " <br>");
                        tmtxt.Append("银行帐号：" + tmlist[i].Tmkey + " <br>");
                        tmtxt.Append("收 款 人：" + tmlist[i].Tmaccount + " <br>");
                        tmtxt.Append("备    注：" + tmlist[i].Tmexpenses + " <br>");
                        tmtxt.Append("</td>");
                        tmtxt.Append("</tr>");
                        tmtxt.Append("</table>");
                    }
                    else if (tmlist[i].Tmname.Contains("邮政"))
                    {
                        tmtxt.Append("<table  width=\"85%\" style=\"margin-left:20px\">");
                        tmtxt.Append("<tr>");
                        tmtxt.Append("<td>");
                        // For postal entries, the same fields are read differently: Tmkey is the
                        // zip code, Tmaccount the address and Tmseller the payee.
                        tmtxt.Append("邮    编：" + tmlist[i].Tmkey + " <br>");
                        tmtxt.Append("收款地址：" + tmlist[i].Tmaccount + " <br>");
                        tmtxt.Append("收 款 人：" + tmlist[i].Tmseller + " <br>");
                        tmtxt.Append("备    注：" + tmlist[i].Tmexpenses + " <br>");
                        tmtxt.Append("</td>");
                        tmtxt.Append("</tr>");
                        tmtxt.Append("</table>");
                    }
                }
                else
                {
                    tmtxt.Append(tmlist[i].Tmname == null ? "" : tmlist[i].Tmname);
                }
                tmtxt.Append("</td>");
                tmtxt.Append("</tr>");
            }
            BankAccount ba = new BankAccount();
            Common.WebPage.Table t = new Common.WebPage.Table();
            Common.DataBase.DataByPage dpage = ba.GetAllList();
            // Stored bank accounts form a separate "bankterrace" radio group inside the same
            // table; the reader is closed by using, and the page object is disposed afterwards.
            using (System.Data.SqlClient.SqlDataReader dr = dpage.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                        tmtxt.Append("<tr>");
                        tmtxt.Append("<td><input type=\"radio\" name=\"bankterrace\" value=\"" + dr["bank_id"] + "\" />");
                        tmtxt.Append("<table width=\"85%\" style=\"margin-left:20px\">");
                        tmtxt.Append("<tr >");
                        tmtxt.Append("<td >");
                        // The icon path is made relative to the site root by adding a leading "/",
                        // and the bank name serves as its alt text.
                        tmtxt.Append("开户银行：<img src='/" + dr["bank_icon"] + "' alt=\"" + dr["bank_name"] + "\" width=\"100\" height=\"48\"  /> <br>");
                        tmtxt.Append("银行帐号：" + dr["bank_account"].ToString() + " <br>");
                        tmtxt.Append("开 户 行：" + dr["bank_bankac"].ToString() + " <br>");
                        tmtxt.Append("</td>");
                        tmtxt.Append("</tr>");
                        tmtxt.Append("</table>");
                        tmtxt.Append("</td>");
                        tmtxt.Append("</tr>");
                    }
            }
            dpage.Dispose(); dpage = null;
            tmtxt.Append("</table>");
            return tmtxt.ToString();
        }
        #endregion
        #region 组装赠品
        public string GetSgift(string sum)
        {
            RandomUser ru = new RandomUser();
            StringBuilder str = new StringBuilder();
            QuameLor.BLL.Product.ProGiftPackage sg = new QuameLor.BLL.Product.ProGiftPackage();
            QuameLor.BLL.Product.ProGiftGroup sgro = new QuameLor.BLL.Product.ProGiftGroup();
            QuameLor.BLL.Product.ProductInfo pro = new QuameLor.BLL.Product.ProductInfo();
            QuameLor.BLL.Product.ProSize psize = new QuameLor.BLL.Product.ProSize();
            string iUserID = "";
            // Uses the same owner key rule as Page_Load, but here MemberName must also be in the
            // session before the member name is used.
            if (System.Web.HttpContext.Current.Session["MemberID"] != null && System.Web.HttpContext.Current.Session["MemberName"] != null)
            {
                iUserID = QuameLor.Web.UI.MemberInfo.GetMemeberName();
            }
            else
            {
                iUserID = ru.GetHostName() + ru.GetMacAddress();
            }
            string imgpath = "";
            string Size = "";
            string image = "";
            decimal giftSum;
            // A sum that cannot be parsed leaves giftSum at 0, which limits the packages to those
            // whose GiftPrice is below 0.
            decimal.TryParse(sum, out giftSum);
            // Packages already present in this owner's cart as type 2 rows are excluded, along
            // with those priced at or above giftSum; GetGift receives the rest of the condition.
            string where = " id not in( select giftsid from mx_cart where type=2 and userid='" + SqlQuote(iUserID) + "') and GiftPrice<" + giftSum + " and ";
            DataSet ds = sg.GetGift(where);
            string Galleryid = "";
            string Productid = "";
            string giftimage = "";
            string giftsize2 = "";
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Productid = "";
                Galleryid = ds.Tables[0].Rows[i]["Groupid"].ToString();
                // Collects the package group's product ids into a comma list, and the trailing
                // comma is trimmed before GetInPart.
                DataTable dt = sgro.GetPartData(Galleryid.ToString());
                for (int a = 0; a < dt.Rows.Count; a++)
                {
                    Productid = Productid + dt.Rows[a]["Groupcid"].ToString() + ",";
                }
                if (Productid.TrimEnd(',').ToString().Trim().Length > 0)
                {
                    DataTable dtr = pro.GetInPart(Productid.ToString().TrimEnd(','));
                    if (dtr.Rows.Count > 0)
                    {
                        // Each package with products becomes one block whose element ids carry the
                        // package row index i, so the scripts select(i), addgift(i) and
                        // deletegift(i) can find it.
                        str.Append("<div id='selct" + i.ToString() + "'><div id='Backselect" + i.ToString() + "'><table width='100%' border='0' cellpadding='0' cellspacing='0' class='ming'>\n");

                        str.Append("<tr>\n");
                        str.Append("<input type='hidden' id='imageurl" + i.ToString() + "' value='" + sp.PicHttp + "' />\n");


                        str.Append("<td width='10%' align='center'><a href='javascript:void(0)'><img id='prcurl" + i.ToString() + "' src='" + sp.PicHttp + dtr.Rows[0]["pro_Thumbnail"].ToString() + "' border='0' width='45px' height='45px' /><br />\n");

                        str.Append("<img src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/gwc_02.gif' width='50' height='18' /></a></td>\n");
                        str.Append("<td>\n");

                        str.Append("<table width='100%' border='0' cellspacing='0' cellpadding='0'>\n");
                        str.Append("<tr>\n");
                        str.Append("<td width='303' height='80'>\n");
                        str.Append("<table width='0' border='0' cellspacing='0' cellpadding='0'>\n");
                        str.Append("<tr>\n");
                        str.Append("</tr>\n");
                        str.Append("<tr>\n");
                        str.Append("<td width='40%' align='center'>\n");
                        str.Append("<select name='selectname" + i.ToString() + "' onchange='select(" + i.ToString() + ")'>\n");
                        for (int z = 0; z < dtr.Rows.Count; z++)
                        {
                            // Each option shows the package price, the product name and the
                            // colour, for example "+20元|送Scarf|Red", and uses the product's size
                            // code as its value.
                            str.Append("<option id='giftname" + z.ToString() + "' value='" + dtr.Rows[z]["pro_Size"].ToString() + "'>+" + ds.Tables[0].Rows[i]["Price"].ToString() + "元|送" + dtr.Rows[z]["pro_Name"].ToString() + "|" + dtr.Rows[z]["pro_Color"].ToString() + "</option>\n");
                        }
                        str.Append("</select>\n");
                        for (int z = 0; z < dtr.Rows.Count; z++)
                        {
                            Size = dtr.Rows[z]["pro_Size"].ToString();
                            image = "" + dtr.Rows[z]["pro_Thumbnail"].ToString() + "|";
                            if (Size.Trim().ToString() != "")
                            {
                                DataTable sgtsize = psize.GetSize(Size);
                                for (int a = 0; a < sgtsize.Rows.Count; a++)
                                {
                                    image = image + sgtsize.Rows[a]["name"].ToString() + ",";

                                }
                            }
                            // The hidden value is "thumbnail|sizes|product id|package id", for
                            // example "a.jpg|S,M|9|4"; a product without sizes gives "a.jpg||9|4".
                            giftsize2 = image.TrimEnd(',') + "|" + dtr.Rows[z]["pro_ID"].ToString() + "|" + ds.Tables[0].Rows[i]["id"].ToString();
                            str.Append("<input type='hidden' id='gifturlsizevalue" + i.ToString() + z.ToString() + "' value='" + giftsize2.TrimEnd(',').ToString() + "'/>\n");
                        }
                        str.Append("</td>\n");
                        str.Append("</tr>\n");
                        str.Append("</table>\n");
                        str.Append("<a href='javascript:void(0)'></a></td>\n");
                        str.Append("<td width='140'><table width='0' border='0' cellspacing='0' cellpadding='0'>\n");
                        str.Append("<tr>\n");
                        str.Append("<td height='30' align='left'> </td>\n");
                        str.Append("</tr>\n");
                        str.Append("<tr>\n");
                        str.Append("<td width='20%' align='center'>\n");
                        str.Append("<select name='selectsize" + i.ToString() + "'>\n");
                        // The size list is built from the first product only, and a placeholder
                        // option with value 0 is listed first whether or not sizes exist.
                        Size = dtr.Rows[0]["pro_Size"].ToString();
                        if (Size.Trim() != "")
                        {
                            str.Append("<option id='giftsize' value='0'> 请选择尺码</option>\n");
                            DataTable sgtsize = psize.GetSize(Size);
                            for (int a = 0; a < sgtsize.Rows.Count; a++)
                            {

                                str.Append("<option id='giftsize' value='" + sgtsize.Rows[a]["name"].ToString() + "'>" + sgtsize.Rows[a]["name"].ToString() + "</option>\n");
                            }
                        }
                        else
                        {
                            str.Append("<option id='giftsize' value='0'> 请选择尺码</option>\n");
                        }
                        str.Append("</select>\n");
                        str.Append("</td>\n");
                        str.Append("</tr>\n");
                        str.Append("</table></td>\n");
                        str.Append("<td width='20%' align='center'>￥" + ds.Tables[0].Rows[i]["Price"].ToString() + "</td>\n");
                        str.Append("<td id='prcinsert" + i.ToString() + "' align='center'width='10%' ><a href='javascript:void(0)'><img src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/pic_gwc__r12_c11.jpg' width='103' height='21' border='0' onclick='addgift(" + i.ToString() + ")' /></a></td>\n");
                        // The delete cell starts hidden; its id and click handler use the same
                        // index i as the add button.
                        str.Append("<td id='prcdelete" + i.ToString() + "' style='display:none' width='10%' align='center' onclick='deletegift(" + i.ToString() + ")' ><span id='de'style='cursor:pointer'>删除</span></td>");
                        str.Append("</tr>\n");
                        str.Append("</table>\n");
                        str.Append("</td>\n");
                        str.Append("</tr>\n");
                        str.Append("</table></div></div>\n");
                    }

                }
            }
            return str.ToString();
        }

        #endregion
    }
}
