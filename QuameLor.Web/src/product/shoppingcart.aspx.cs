/*
 * Runs the shopping cart page, which works either as a small request endpoint or as a full
 * template page. When the query has an Option value, Page_Load adds, deletes or updates cart rows,
 * or reports totals or a session value, writes a short text or JSON reply and ends the response.
 * Otherwise it fills a template view with category data, session values and the cart, then
 * displays the cart template. Cart rows are keyed by the member name from the session, or by host
 * name plus MAC address for guests; a logged-in request that still has rows under the guest key
 * passes them to Amend with the member name. GetShoppingCart both returns the rows and fills the
 * page's total and discount fields, so anything that reports those fields must call it first.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Product;
using QuameLor.Common.WebPage;
using WebPage = QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using QuameLor.TemplateAction.Data;
using YZS.ViewEngine;
using QuameLor.Model.Order;
using QuameLor.BLL.Order;
using QuameLor.Model.Product;
using QuameLor.Common;
using QuameLor.BLL.SystemInfo;
using QuameLor.BLL.Member;
namespace QuameLor.Web.product
{
    public partial class shoppingcart : System.Web.UI.Page
    {
        /// <summary>
        /// Member id from the session; it stays 0 for guests, and GetShoppingCart applies a rank
        /// discount only when it is non-zero.
        /// </summary>
        int uid = 0;
        /// <summary>
        /// Key stored in the userid column of every cart row this request reads or writes: the
        /// member name when logged in, otherwise host name followed by MAC address.
        /// </summary>
        string userid = string.Empty;
        SysParameter sp = new SysParameter();
        /// <summary>
        /// Sum of the cart's points before any discount, copied from sumintegral at the end of
        /// GetShoppingCart.
        /// </summary>
        int PAI = 0;
        /// <summary>
        /// Holds the member rank's Discount divided by 100; it stays 0 for guests, and a value of 0
        /// leaves the total unchanged.
        /// </summary>
        decimal Discount = 0;//折扣
        /// <summary>
        /// Amount saved by the rank discount, ProPrice minus the discounted sumprice.
        /// </summary>
        decimal DiscountPrice = 0;
        /// <summary>
        /// Cart total before the rank discount, copied from sumprice before the multiplier is
        /// applied.
        /// </summary>
        decimal ProPrice = 0;
        /// <summary>
        /// GetShoppingCart resets it to 0, sums each row into it and then multiplies it by Discount
        /// when that is positive.
        /// </summary>
        decimal sumprice = 0;//总价格
        int sumintegral = 0;//总积分
        /// <summary>
        /// Shop settings read once per page instance; NumberLimit caps the quantity of a single
        /// line whenever it converts to a number above 0.
        /// </summary>
        QuameLor.Model.SystemInfo.ShopSetting ss = new QuameLor.BLL.SystemInfo.ShopSetting().GetModel();
        /// <summary>
        /// Source of the host name and MAC address that form the guest cart key.
        /// </summary>
        RandomUser ru = new RandomUser();
        protected void Page_Load(object sender, EventArgs e)
        {

            #region 处理购物车游客
            // A MemberID in the session marks a logged-in member, and the member name then
            // replaces the guest key.
            if (Session["MemberID"] != null)
            {
                uid = QuameLor.Web.UI.MemberInfo.GetMemeberId();
                userid = QuameLor.Web.UI.MemberInfo.GetMemeberName();
                // Builds the guest key this machine would have had before login; GetShoppingCart
                // here also overwrites the total fields, which are recomputed later where they are
                // reported.
                string name = ru.GetHostName() + ru.GetMacAddress();
                if (GetShoppingCart(name).Count > 0)
                {
                    // Runs only when rows still exist under the guest key, passing that key, the
                    // column name userid and the member name.
                    new CardShopping().Amend(name, "userid", userid);
                }
            }
            else
            {
                userid = ru.GetHostName() + ru.GetMacAddress();
            }
            #endregion
            // Any non-empty Option turns the request into an endpoint call; the template branch
            // below runs only when Option is absent.
            if (!string.IsNullOrEmpty(WebPage.PageRequest.GetString("Option")))
            {
                string Option = WebPage.PageRequest.GetString("Option").Trim();
                string id = WebPage.PageRequest.GetString("id");
                string type = WebPage.PageRequest.GetString("type");
                string time = WebPage.PageRequest.GetString("time");
                string quantity = WebPage.PageRequest.GetString("quantity");
                string productinfo = WebPage.PageRequest.GetString("productinfo");
                string addproductinfo = WebPage.PageRequest.GetString("addproductinfo");
                string giftproductinfo = WebPage.PageRequest.GetString("giftproductinfo");
                string sclass = WebPage.PageRequest.GetString("class");
                // Read for every option but only used by add with class=suit.
                int suit_id = WebPage.PageRequest.GetInt("suit_id");
                if (Option == "add")
                {
                    // For a suit, a missing ProGifts record for suit_id writes an empty body and
                    // leaves Page_Load early, so nothing is added and no "ok" is sent.
                    if (sclass == "suit")
                    {
                        QuameLor.BLL.Product.ProGifts gifts = new QuameLor.BLL.Product.ProGifts();
                        if (gifts.GetModelByID(suit_id) == null)
                        {
                            Response.Write("");
                            return;
                        }
                    }
                    // The reply is "ok" whatever Add did, including when every submitted line was
                    // skipped.
                    Add(userid, productinfo, addproductinfo, giftproductinfo, sclass, suit_id);
                    Response.Write("ok");
                }
                else if (Option == "delete")
                {
                    // Del only removes rows belonging to the current userid, so a foreign row id
                    // yields "ok" with no change.
                    Del(id, type, time);
                    Response.Write("ok");
                }
                else if (Option == "update")
                {
                    // Update ignores non-numeric or non-positive quantities and rows of other
                    // users, yet the reply is still "ok".
                    Update(quantity, id);
                    Response.Write("ok");
                }
                else if (Option.StartsWith("getshoppingcart") && Option.Length > 15)
                {

                    // Must run before the JSON is built, since it is what sets sumprice,
                    // sumintegral, PAI, Discount, DiscountPrice and ProPrice.
                    List<QuameLor.Model.Order.Cart> list = GetShoppingCart(userid);
                    string type1 = "";
                    type1 = Option.Substring(15);
                    switch (type1)
                    {

                        case "count":
                            // Writes {"count":{...}} with the row count and totals, prices to two
                            // decimals; with 3 rows totalling 120 and a multiplier of 0.9 it
                            // reports count 3, sumprice 108.00, proprice 120.00 and discountprice
                            // 12.00.
                            Response.Write("{\"" + type1 + "\":{" + string.Format("\"count\":{0},\"sumprice\":{1:f2},\"sumintegral\":{2},\"pai\":{3},\"discount\":{4},\"discountprice\":{5:f2},\"proprice\":{6:f2}", list.Count, sumprice, sumintegral, PAI, Discount, DiscountPrice, ProPrice) + "}}");
                            break;
                    }
                }
                else if (Option.StartsWith("getMember") && Option.Length > 9)
                {
                    if (Session[Option.Substring(3)] != null)
                        Response.Write(Session[Option.Substring(3)].ToString());
                }
                // Ends every Option reply here, so the template is never rendered on an endpoint
                // call.
                Response.End();
            }
            else
            {
                // Without an Option the page renders the cart through the template engine.
                TplView tp = new TplView();
                // Template root is DummyPaht plus the template path with any trailing slashes or
                // backslashes removed and exactly one "/" appended.
                TplView.TplDirectory = sp.DummyPaht + sp.WebSiteTemplatePath.TrimEnd(new char[] { '/', '\\' }) + "/";
                QuameLor.TemplateAction.Data.Product pro = new QuameLor.TemplateAction.Data.Product();
                // Loads the category dictionaries read below from pro.ProductClassListData and
                // pro.ProductClassListDatas.
                pro.ProductClassListData_Get();
                tp.Assign("Product", pro);
                pro.ProductClassListData_Get();
                #region 分类
                // A q_proId with no "id_" entry in the dictionary falls back to an empty
                // Productclass, and q_proId is then replaced by that object's ID.
                int q_proId = WebPage.PageRequest.GetInt("q_proId");
                var classdic = pro.ProductClassListData;
                var classdics = pro.ProductClassListDatas;
                QuameLor.Model.Product.Productclass _class = classdic.Keys.Contains("id_" + q_proId) ? classdic["id_" + q_proId] : new QuameLor.Model.Product.Productclass();
                q_proId = _class.ID;
                tp.Assign("QueryProductClass", _class);
                tp.Assign("sp", sp);
                tp.Assign("Head_ProductClass_Path", sp.DummyPaht + "product/productclass.aspx");
                // Each dictionary entry whose class ID equals the queried one overwrites level
                // with its key, so the last match in enumeration wins; with no match level stays
                // "1".
                string level = "1";
                foreach (var item in classdic)
                {
                    tp.Assign("Head_ProductClass_" + item.Key, item.Value);
                    if (item.Value.ID == _class.ID)
                        level = item.Key;
                }
                tp.Assign("QueryProductClass_level", level);
                // The level key is split on '_' and its prefixes looked up from longest to
                // shortest; for a level of "1_3_7" the lookups are "1_3_7", "1_3" and "1", and
                // every prefix must be a key.
                List<string> tempArr = level.Split('_').ToList<string>();
                List<QuameLor.Model.Product.Productclass> models = new List<QuameLor.Model.Product.Productclass>();
                while (tempArr.Count > 0)
                {
                    models.Add(classdic[string.Join("_", tempArr.ToArray())]);
                    tempArr.RemoveAt(tempArr.Count - 1);
                }
                // Reversing puts the chain in root-first order for the template, for example "1",
                // "1_3", "1_3_7".
                models.Reverse();
                tp.Assign("QueryProductClasses", models);
                // Each category list and product property list is exposed under its own key with a
                // fixed prefix, so templates address them by name.
                foreach (var item in classdics)
                    tp.Assign("Head_ProductClasses_" + item.Key, item.Value);
                foreach (var item in pro.ProductPropertyListDatas)
                    tp.Assign("Head_ProductProperty_" + item.Key, item.Value);
                // Copies every session entry into the template under its session key, by position.
                for (int i = 0; i < Session.Keys.Count; i++)
                {
                    tp.Assign(Session.Keys[i], Session[i]);
                }
                // MemberGroup must hold an integer string, because it is parsed with int.Parse to
                // load the member's rank.
                if (Session["MemberGroup"] != null)
                {
                    tp.Assign("MemberRank", new QuameLor.BLL.Member.MemberRank().GetModel(int.Parse(Session["MemberGroup"].ToString())));
                }
                //获取购物车集合
                tp.Assign("ShoppingCart", GetShoppingCart(userid));
                //获取浏览记录
                tp.Assign("ProductInfoListCookies", pro.GetProductCookies(string.Empty));
                tp.Assign("QuameLor", new QuameLor.Web.App_DataAccess.QuameLorDataContext());
                // The page file comes from the MouldInfo record named "ShoppingCart".
                tp.Display(new MouldInfo().GetModelName("ShoppingCart").WebPagePath, false, true);
                #endregion
            }
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Turns submitted item strings into cart rows. Items are split on '|' and fields on '+',
        /// and a line needs at least 10 fields: image, name, style, size, price, type, product id,
        /// gift id, points and quantity in positions 0 to 9. Suits produce one combined row;
        /// otherwise main items (type 0), accessories (type 2) and gifts (type 1) are repriced from
        /// product or category data and either inserted or merged into an existing row.
        /// </summary>
        public void Add(string UserID, string ProductInfo, string AddProductInfo, string GiftProductInfo, string sclass, int suit_id)
        {
            QuameLor.BLL.Product.ProductInfo bll = new QuameLor.BLL.Product.ProductInfo();
            QuameLor.Model.Product.ProductInfo pro_model = new QuameLor.Model.Product.ProductInfo();
            QuameLor.BLL.Product.Productclass Productclass = new QuameLor.BLL.Product.Productclass();
            QuameLor.Model.Product.Productclass class_model = new QuameLor.Model.Product.Productclass();
            // One timestamp for every row written in this call; parts are not zero-padded, so
            // 14:05:07.042 becomes "14:5:7:42" after the short date.
            string time = DateTime.Now.ToShortDateString() + " " + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + ":" + DateTime.Now.Millisecond.ToString();
            string name = string.Empty;
            // Becomes true when a suit or main line is merged into an existing row; until then
            // accessory and gift lines are always inserted as new rows.
            bool flag = false;
            // One Cart object is reused for every line, and each section overwrites its fields
            // before passing it to Add or to the update path.
            Cart c = new Cart();
            CardShopping bllcardshopping = new CardShopping();
            // RemoveEmptyEntries drops empty segments, so "a||b|" gives two items.
            string[] arr = ProductInfo.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            #region 套装
            // A suit with a positive suit_id becomes a single row c1 whose text fields are
            // comma-separated lists of its member items.
            if (sclass == "suit" && suit_id > 0)
            {

                Cart c1 = new Cart();
                QuameLor.BLL.Product.ProGiftPackage gifts = new QuameLor.BLL.Product.ProGiftPackage();
                QuameLor.Model.Product.ProGiftPackage gifts_model = gifts.GetModelByID(suit_id);
                {
                    // c1 and c start with the package's type and id, the user, the time and empty
                    // text fields that the loop appends to.
                    c1.type = c.type = System.Convert.ToString(gifts_model.Type);
                    c1.giftsid = c.giftsid = System.Convert.ToString(suit_id);
                    c1.userid = c.userid = UserID;
                    c1.datetime = c.datetime = time.ToString();
                    c1.productid = c.productid = "";
                    c1.proname = c.proname = "";
                    c1.yardage = c.yardage = "";
                    c1.style = c.style = "";
                    c1.ParvalueAndInte = c.ParvalueAndInte = "";
                    c1.proimageurl = c.proimageurl = "";
                    // With a positive package price the row is priced as the package itself:
                    // quantity 1 and sumprice equal to that price, and per-item prices are
                    // ignored.
                    if (gifts_model.Price > 0)
                    {
                        c1.proprice = c.proprice = System.Convert.ToString(gifts_model.Price);
                        c1.quantity = c.quantity = "1";
                        c1.sumprice = c.sumprice = System.Convert.ToString(System.Convert.ToDecimal(c.proprice) * (decimal)System.Convert.ToInt32(c.quantity));
                    }
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string temp = arr[i];
                        string[] teminfos = temp.Split(new string[] { "+" }, StringSplitOptions.None);
                        // Suit members must have at least 10 fields and type "0" or "3"; other
                        // lines are skipped.
                        if (teminfos.Length < 10 || (teminfos[5] != "0" && teminfos[5] != "3"))
                            continue;

                        c.productid = teminfos[6];
                        c.proname = teminfos[1];
                        c.yardage = teminfos[3];
                        c.style = teminfos[2];
                        c.ParvalueAndInte = teminfos[8];
                        c.proimageurl = teminfos[0];
                        // Without a package price each item contributes its own price and
                        // quantity; with NumberLimit 5 a requested 8 becomes 5, while a limit of 0
                        // keeps 8.
                        if (gifts_model.Price <= 0)
                        {
                            c.proprice = System.Convert.ToString(System.Convert.ToDecimal(teminfos[4]));
                            c.quantity = System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(teminfos[9]) > System.Convert.ToInt32(ss.NumberLimit) ? System.Convert.ToInt32(ss.NumberLimit).ToString() : teminfos[9];
                            c.sumprice = System.Convert.ToString(System.Convert.ToDecimal(c.proprice) * (decimal)System.Convert.ToInt32(c.quantity));

                        }
                        // Items whose product id has no product record are skipped before being
                        // appended to c1.
                        pro_model = bll.GetModel(System.Convert.ToInt32(c.productid));
                        if (pro_model != null)
                        {
                            var temp111 = "useIntegralPrice=";
                            // When the raw line contains "useIntegralPrice=" and the product's
                            // sale type is 1, points become the product's integral price minus the
                            // submitted points, for example 100 minus 30 gives 70.
                            if (temp.Contains(temp111) && pro_model.pro_SaleType == 1)
                            {
                                c.ParvalueAndInte = (pro_model.pro_IntegralPrice - System.Convert.ToDecimal(teminfos[8])).ToString();
                            }
                            else
                            {

                                // Otherwise submitted points equal to the product's donated points
                                // are stored negated, for example 20 becomes "-20"; any other
                                // value clears the field.
                                if (pro_model.pro_DonateIntegral == System.Convert.ToDecimal(c.ParvalueAndInte))
                                {
                                    c.ParvalueAndInte = "-" + pro_model.pro_DonateIntegral.ToString();
                                }
                                else
                                {
                                    c.ParvalueAndInte = "";
                                }
                            }
                            c.proimageurl = pro_model.pro_Thumbnail;

                        }
                        else { continue; }
                        // Each accepted item appends its values with a trailing comma, trimmed
                        // after the loop, so position n in every list belongs to the same item.
                        c1.productid += c.productid + ",";
                        c1.proname += c.proname + ",";
                        c1.yardage += c.yardage + ",";
                        c1.style += c.style + ",";
                        c1.ParvalueAndInte += c.ParvalueAndInte + ",";
                        c1.proimageurl += c.proimageurl + ",";
                        if (gifts_model.Price <= 0)
                        {
                            // A null proprice converts to 0, so the first item starts the sum;
                            // items of 30 and 50 at quantity 2 give proprice 80 and sumprice 160.
                            c1.proprice = System.Convert.ToString(System.Convert.ToDecimal(c1.proprice) + System.Convert.ToDecimal(c.proprice));
                            // Quantity comes only from the line at index 0, so if that line was
                            // skipped c1.quantity keeps whatever it had before the loop.
                            if (i == 0) c1.quantity = c.quantity;
                            c1.sumprice = System.Convert.ToString(System.Convert.ToDecimal(c1.sumprice) + System.Convert.ToDecimal(c.sumprice));

                        }

                    }
                    c1.productid = c1.productid.TrimEnd(',');
                    c1.proname = c1.proname.TrimEnd(',');
                    c1.yardage = c1.yardage.TrimEnd(',');
                    c1.style = c1.style.TrimEnd(',');
                    c1.ParvalueAndInte = c1.ParvalueAndInte.TrimEnd(',');
                    c1.proimageurl = c1.proimageurl.TrimEnd(',');
                    // Adds up the per-item points, skipping empty entries; "-20,,-10" gives -30.
                    int temp2 = 0;
                    foreach (string t in c1.ParvalueAndInte.Split(','))
                    {
                        if (!string.IsNullOrEmpty(t))
                            temp2 += System.Convert.ToInt32(t);
                    }
                    c1.ParvalueAndInte = temp2.ToString();
                    if (c1.ParvalueAndInte == "-0")
                        c1.ParvalueAndInte = "0";
                    // A suit matches an existing row only when product list, style, size, user,
                    // type and gift id all agree; otherwise a new row is added.
                    if (!bllcardshopping.Exists(c1.productid, c1.style, c1.yardage, UserID, c1.type, c1.giftsid))
                    {
                        bllcardshopping.Add(c1);
                    }
                    else
                    {
                        // Updates target this user's rows with the same product id string, and
                        // UpdateQuantity receives the column, a SQL expression and this where
                        // clause.
                        name = " where userid='" + SqlEscape(UserID) + "' and productid='" + SqlEscape(c1.productid) + "' ";
                        // The cap is compared with the incoming quantity alone; above it the
                        // stored quantity is set to the cap, otherwise the incoming quantity is
                        // added to the stored one.
                        if (System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(c1.quantity) > System.Convert.ToInt32(ss.NumberLimit))
                            bllcardshopping.UpdateQuantity("quantity", System.Convert.ToInt32(ss.NumberLimit).ToString(), name);
                        else
                            bllcardshopping.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + c1.quantity + ")", name);
                        // Points and sumprice are added to the stored values through SQL converts,
                        // so the row keeps running totals.
                        bllcardshopping.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + c1.ParvalueAndInte + ")", name);
                        bllcardshopping.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + c1.sumprice + ")", name);
                        if (!string.IsNullOrEmpty(c1.giftsid) && c.giftsid != "0")
                            bllcardshopping.UpdateQuantity("giftsid", c1.giftsid, name);
                        // Marks a merge so accessory and gift lines can merge too.
                        flag = true;
                    }
                }
            }
            #endregion
            #region 商品
            else
            {

                // Main items come from ProductInfo; lines with fewer than 10 fields, a type other
                // than "0" or a quantity of 0 or less are skipped.
                for (int i = 0; i < arr.Length; i++)
                {
                    string temp = arr[i];
                    string[] teminfos = temp.Split(new string[] { "+" }, StringSplitOptions.None);
                    if (teminfos.Length < 10 || teminfos[5] != "0" || System.Convert.ToInt32(teminfos[9]) <= 0)
                        continue;

                    c.productid = teminfos[6];
                    c.proname = teminfos[1];
                    c.yardage = teminfos[3];
                    c.style = teminfos[2];
                    c.ParvalueAndInte = teminfos[8];
                    c.proimageurl = teminfos[0];
                    // Passing the submitted price through decimal gives it decimal text form
                    // before it can be overridden below.
                    c.proprice = System.Convert.ToString(System.Convert.ToDecimal(teminfos[4]));
                    c.quantity = System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(teminfos[9]) > System.Convert.ToInt32(ss.NumberLimit) ? System.Convert.ToInt32(ss.NumberLimit).ToString() : teminfos[9];
                    c.sumprice = System.Convert.ToString(System.Convert.ToDecimal(c.proprice) * (decimal)System.Convert.ToInt32(c.quantity));
                    c.type = teminfos[5];
                    c.giftsid = teminfos[7];
                    c.userid = UserID;
                    c.datetime = time.ToString();
                    // Lines whose product id has no product record are skipped without touching
                    // the cart.
                    pro_model = bll.GetModel(System.Convert.ToInt32(c.productid));
                    if (pro_model != null)
                    {
                        var temp1 = "useIntegralPrice=";
                        if (temp.Contains(temp1) && pro_model.pro_SaleType == 1)
                        {
                            c.ParvalueAndInte = (pro_model.pro_IntegralPrice - System.Convert.ToDecimal(teminfos[8])).ToString();
                        }
                        else
                        {
                            if (pro_model.pro_DonateIntegral == System.Convert.ToDecimal(c.ParvalueAndInte))
                            {
                                c.ParvalueAndInte = "-" + pro_model.pro_DonateIntegral.ToString();
                            }
                            else
                            {
                                c.ParvalueAndInte = "";
                            }
                            // For products with Pro_isInvocation 0 the category's nowPrice and
                            // points replace the submitted ones; a nowPrice of 99 at quantity 3
                            // gives sumprice 297.
                            if (pro_model.Pro_isInvocation == 0)
                            {
                                class_model = Productclass.GetModelID(System.Convert.ToInt32(pro_model.pro_CID));
                                if (class_model.nowPrice != System.Convert.ToDecimal(c.proprice))
                                    c.proprice = class_model.nowPrice.ToString();
                                c.sumprice = (class_model.nowPrice * (decimal)System.Convert.ToInt32(c.quantity)).ToString();
                                if (string.IsNullOrEmpty(c.ParvalueAndInte) || class_model.points != System.Convert.ToDecimal(c.ParvalueAndInte))
                                    c.ParvalueAndInte = class_model.points.ToString();
                            }
                            else
                            {
                                //商品自己的商城价，不取提交的价格
                                c.proprice = pro_model.pro_ShopPrice.ToString();
                                // Other products use their own shop price times quantity, whatever
                                // price was submitted.
                                c.sumprice = (pro_model.pro_ShopPrice * (decimal)System.Convert.ToInt32(c.quantity)).ToString();
                            }
                        }
                        c.proimageurl = pro_model.pro_Thumbnail;
                        // A donated-points value of 0 would be stored as "-0" by the negation
                        // above, so it is stored as "0" instead.
                        if (c.ParvalueAndInte == "-0")
                            c.ParvalueAndInte = "0";
                    }
                    else { continue; }
                    // Rows of the same product, style and size for this user are merged rather
                    // than duplicated.
                    if (c.type == "0")
                    {
                        if (!bllcardshopping.Exists(System.Convert.ToInt32(c.productid), c.style, c.yardage, UserID))
                        {
                            bllcardshopping.Add(c);
                        }
                        else
                        {
                            // The merge update matches on user and product id only, so every row
                            // of that product for this user receives the increments.
                            name = " where userid='" + SqlEscape(UserID) + "' and productid='" + SqlEscape(c.productid) + "' ";
                            if (System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(c.quantity) > System.Convert.ToInt32(ss.NumberLimit))
                                bllcardshopping.UpdateQuantity("quantity", System.Convert.ToInt32(ss.NumberLimit).ToString(), name);
                            else
                                bllcardshopping.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + c.quantity + ")", name);
                            // An empty points value is sent as 0 so the SQL addition still has a
                            // number.
                            bllcardshopping.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + (string.IsNullOrEmpty(c.ParvalueAndInte) ? "0" : c.ParvalueAndInte) + ")", name);
                            bllcardshopping.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + c.sumprice + ")", name);
                            if (!string.IsNullOrEmpty(c.giftsid) && c.giftsid != "0")
                                bllcardshopping.UpdateQuantity("giftsid", c.giftsid, name);
                            flag = true;
                        }
                    }
                    else
                    {
                        bllcardshopping.Add(c);
                    }
                }
                #endregion
                #region 配件
                // Accessories come from AddProductInfo and must carry type "2"; their pricing
                // follows the main items, except that products without category pricing keep the
                // submitted price.
                if (!string.IsNullOrEmpty(AddProductInfo))
                {
                    arr = AddProductInfo.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string temp = arr[i];
                        string[] teminfos = temp.Split(new string[] { "+" }, StringSplitOptions.None);
                        if (teminfos.Length < 10 || teminfos[5] != "2")
                            continue;

                        c.productid = teminfos[6];
                        c.proname = teminfos[1];
                        c.yardage = teminfos[3];
                        c.style = teminfos[2];
                        c.ParvalueAndInte = teminfos[8];
                        c.proimageurl = teminfos[0];
                        c.proprice = System.Convert.ToString(System.Convert.ToDecimal(teminfos[4]));
                        c.quantity = System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(teminfos[9]) > System.Convert.ToInt32(ss.NumberLimit) ? System.Convert.ToInt32(ss.NumberLimit).ToString() : teminfos[9];
                        c.sumprice = System.Convert.ToString(System.Convert.ToDecimal(c.proprice) * (decimal)System.Convert.ToInt32(c.quantity));
                        c.type = teminfos[5];
                        c.giftsid = teminfos[7];
                        c.userid = UserID;
                        c.datetime = time.ToString();
                        pro_model = bll.GetModel(System.Convert.ToInt32(c.productid));
                        if (pro_model != null)
                        {
                            var temp1 = "useIntegralPrice=";
                            if (temp.Contains(temp1) && pro_model.pro_SaleType == 1)
                            {
                                c.ParvalueAndInte = (pro_model.pro_IntegralPrice - System.Convert.ToDecimal(teminfos[8])).ToString();
                            }
                            else
                            {
                                if (pro_model.pro_DonateIntegral == System.Convert.ToDecimal(c.ParvalueAndInte))
                                {
                                    c.ParvalueAndInte = "-" + pro_model.pro_DonateIntegral.ToString();
                                }
                                else
                                {
                                    c.ParvalueAndInte = "";
                                }
                                if (pro_model.Pro_isInvocation == 0)
                                {
                                    class_model = Productclass.GetModelID(System.Convert.ToInt32(pro_model.pro_CID));
                                    if (class_model.nowPrice != System.Convert.ToDecimal(c.proprice))
                                        c.proprice = class_model.nowPrice.ToString();
                                    c.sumprice = (class_model.nowPrice * (decimal)System.Convert.ToInt32(c.quantity)).ToString();
                                    if (string.IsNullOrEmpty(c.ParvalueAndInte) || class_model.points != System.Convert.ToDecimal(c.ParvalueAndInte))
                                        c.ParvalueAndInte = class_model.points.ToString();
                                }
                            }
                            c.proimageurl = pro_model.pro_Thumbnail;
                            if (c.ParvalueAndInte == "-0")
                                c.ParvalueAndInte = "0";
                        }
                        else { continue; }
                        if (c.type == "2")
                        {
                            // An accessory is inserted when no matching row exists or when no main
                            // line was merged in this call; only when both hold does it merge.
                            if (!bllcardshopping.Exists(System.Convert.ToInt32(c.productid), c.style, c.yardage, UserID) || !flag)
                            {
                                bllcardshopping.Add(c);
                            }
                            else
                            {
                                name = " where userid='" + SqlEscape(UserID) + "' and productid='" + SqlEscape(c.productid) + "' ";
                                if (System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(c.quantity) > System.Convert.ToInt32(ss.NumberLimit))
                                    bllcardshopping.UpdateQuantity("quantity", System.Convert.ToInt32(ss.NumberLimit).ToString(), name);
                                else
                                    bllcardshopping.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + c.quantity + ")", name);
                                bllcardshopping.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + (string.IsNullOrEmpty(c.ParvalueAndInte) ? "0" : c.ParvalueAndInte) + ")", name);
                                bllcardshopping.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + c.sumprice + ")", name);
                                if (!string.IsNullOrEmpty(c.giftsid) && c.giftsid != "0")
                                    bllcardshopping.UpdateQuantity("giftsid", c.giftsid, name);
                            }
                        }
                    }
                }
                #endregion
                #region 赠品
                // Gifts come from GiftProductInfo and must carry type "1", and they follow the
                // same pricing and insert-or-merge rules as accessories.
                if (!string.IsNullOrEmpty(GiftProductInfo))
                {
                    arr = GiftProductInfo.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string temp = arr[i];
                        string[] teminfos = temp.Split(new string[] { "+" }, StringSplitOptions.None);
                        if (teminfos.Length < 10 || teminfos[5] != "1")
                            continue;

                        c.productid = teminfos[6];
                        c.proname = teminfos[1];
                        c.yardage = teminfos[3];
                        c.style = teminfos[2];
                        c.ParvalueAndInte = teminfos[8];
                        c.proimageurl = teminfos[0];
                        c.proprice = System.Convert.ToString(System.Convert.ToDecimal(teminfos[4]));
                        c.quantity = System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(teminfos[9]) > System.Convert.ToInt32(ss.NumberLimit) ? System.Convert.ToInt32(ss.NumberLimit).ToString() : teminfos[9];
                        c.sumprice = System.Convert.ToString(System.Convert.ToDecimal(c.proprice) * (decimal)System.Convert.ToInt32(c.quantity));
                        c.type = teminfos[5];
                        c.giftsid = teminfos[7];
                        c.userid = UserID;
                        c.datetime = time.ToString();
                        pro_model = bll.GetModel(System.Convert.ToInt32(c.productid));
                        if (pro_model != null)
                        {
                            var temp1 = "useIntegralPrice=";
                            if (temp.Contains(temp1) && pro_model.pro_SaleType == 1)
                            {
                                c.ParvalueAndInte = (pro_model.pro_IntegralPrice - System.Convert.ToDecimal(teminfos[8])).ToString();
                            }
                            else
                            {
                                if (pro_model.pro_DonateIntegral == System.Convert.ToDecimal(c.ParvalueAndInte))
                                {
                                    c.ParvalueAndInte = "-" + pro_model.pro_DonateIntegral.ToString();
                                }
                                else
                                {
                                    c.ParvalueAndInte = "";
                                }
                                if (pro_model.Pro_isInvocation == 0)
                                {
                                    class_model = Productclass.GetModelID(System.Convert.ToInt32(pro_model.pro_CID));
                                    if (class_model.nowPrice != System.Convert.ToDecimal(c.proprice))
                                        c.proprice = class_model.nowPrice.ToString();
                                    c.sumprice = (class_model.nowPrice * (decimal)System.Convert.ToInt32(c.quantity)).ToString();
                                    if (string.IsNullOrEmpty(c.ParvalueAndInte) || class_model.points != System.Convert.ToDecimal(c.ParvalueAndInte))
                                        c.ParvalueAndInte = class_model.points.ToString();
                                }
                            }
                            c.proimageurl = pro_model.pro_Thumbnail;
                            if (c.ParvalueAndInte == "-0")
                                c.ParvalueAndInte = "0";
                        }
                        else { continue; }
                        if (c.type == "1")
                        {
                            if (!bllcardshopping.Exists(System.Convert.ToInt32(c.productid), c.style, c.yardage, UserID) || !flag)
                            {
                                bllcardshopping.Add(c);
                            }
                            else
                            {
                                name = " where userid='" + SqlEscape(UserID) + "' and productid='" + SqlEscape(c.productid) + "' ";
                                if (System.Convert.ToInt32(ss.NumberLimit) > 0 && System.Convert.ToInt32(c.quantity) > System.Convert.ToInt32(ss.NumberLimit))
                                    bllcardshopping.UpdateQuantity("quantity", System.Convert.ToInt32(ss.NumberLimit).ToString(), name);
                                else
                                    bllcardshopping.UpdateQuantity("quantity", "convert(varchar(50), convert(int,quantity)+" + c.quantity + ")", name);
                                bllcardshopping.UpdateQuantity("ParvalueAndInte", "convert(varchar(50), convert(int,ParvalueAndInte)+" + (string.IsNullOrEmpty(c.ParvalueAndInte) ? "0" : c.ParvalueAndInte) + ")", name);
                                bllcardshopping.UpdateQuantity("sumprice", "convert(varchar(50), convert(decimal,sumprice)+" + c.sumprice + ")", name);
                                if (!string.IsNullOrEmpty(c.giftsid) && c.giftsid != "0")
                                    bllcardshopping.UpdateQuantity("giftsid", c.giftsid, name);
                            }
                        }
                    }
                }

                #endregion
            }
        }
        /// <summary>
        /// Removes one cart row by id, and for rows that carry gift ids and have a type below 3
        /// also removes the user's non-main rows whose product id appears in that gift list.
        /// </summary>
        public void Del(string id, string type, string time)
        {
            int cartId;
            // A non-numeric id leaves the cart unchanged.
            if (!int.TryParse(id, out cartId))
                return;
            CardShopping bll = new QuameLor.BLL.Order.CardShopping();
            // Filtering by userid as well as id means a row is only found if it belongs to the
            // current cart key.
            DataSet ds = bll.CardUser("userid='" + SqlEscape(userid) + "' and id=" + cartId + " ");//从购物车删除商品
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow ad1 in ds.Tables[0].Rows)
                {
                    bll.Delete(ad1["id"].ToString());
                    string temp = ad1["giftsid"].ToString();
                    // A null type converts to 0 and passes the "< 3" test, while non-numeric text
                    // throws.
                    if (!string.IsNullOrEmpty(temp) && temp != "0" && System.Convert.ToInt32(type) < 3)
                    {
                        List<string> data = new List<string>();
                        string id2 = "";
                        string[] arr = temp.Split(',');
                        // Builds a quoted IN list from the comma-separated gift ids; "12,15"
                        // becomes ",'12','15'" and Substring(1) drops the leading comma.
                        foreach (string s in arr) id2 += ",'" + SqlEscape(s) + "'";
                        DataSet ds1 = bll.CardUser("userid='" + SqlEscape(userid) + "' and type!='0' and productid in (" + id2.Substring(1) + ")");//从购物车从删除赠品
                        if (ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow ad2 in ds1.Tables[0].Rows)
                            {
                                data.Add(ad2["id"].ToString());
                            }
                            // All matched gift and accessory rows are removed in one call with
                            // their ids joined by commas.
                            bll.Delete(string.Join(",", data.ToArray()));
                        }
                        ds1.Dispose();
                    }
                }
            }
            ds.Dispose();
        }
        /// <summary>
        /// Sets a row's quantity and rescales its points and total, but only for a positive whole
        /// quantity on a row owned by the current cart key.
        /// </summary>
        public void Update(string quantity, string id)
        {
            int qty;
            int cartId;
            if (!int.TryParse(quantity, out qty) || !int.TryParse(id, out cartId) || qty <= 0)
                return;
            CardShopping bll = new QuameLor.BLL.Order.CardShopping();
            DataSet ds = bll.CardUser("userid='" + SqlEscape(userid) + "' and id=" + cartId + " ");
            bool owned = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
            ds.Dispose();
            if (!owned)
                return;
            // Must run before quantity is overwritten, since it divides by the stored quantity;
            // points 30 at quantity 3 changed to 5 give 30*5/3 = 50, and integer arithmetic turns
            // 10*2/3 into 6.
            bll.UpdateQuantitySum(" ParvalueAndInte=convert(varchar(50), convert(int,ParvalueAndInte)*" + qty + "/convert(int,quantity)) ", cartId.ToString());
            // Total is recomputed from the stored unit price, so proprice 40 at quantity 5 gives
            // sumprice 200.
            bll.UpdateQuantitySum(" quantity='" + qty + "',sumprice=(convert(decimal,proprice)*" + qty + ") ", cartId.ToString());
        }
        /// <summary>
        /// Loads this key's rows of types 0 to 4 as Cart objects and, as a side effect, recomputes
        /// sumprice, sumintegral, ProPrice, PAI and, for members, Discount and DiscountPrice.
        /// </summary>
        public List<Cart> GetShoppingCart(string userid)
        {
            CardShopping bll = new QuameLor.BLL.Order.CardShopping();
            DataSet ds = bll.CardUser("userid='" + SqlEscape(userid) + "' and type in ('0','1','2','3','4')");
            DataTable dt = new DataTable();
            if (ds.Tables.Count > 0)
                dt = ds.Tables[0];
            List<Cart> list = new List<Cart>();
            // Totals are reset so repeated calls in one request do not add up.
            sumprice = 0;
            sumintegral = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                Cart c = new Cart();
                c.id = System.Convert.ToInt32(dr["id"].ToString());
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
                QuameLor.BLL.Product.ProductInfo p = new QuameLor.BLL.Product.ProductInfo();
                // Suit rows hold comma-separated product ids, so only the first id is used to
                // fetch product data.
                QuameLor.Model.Product.ProductInfo m = p.GetModel(QuameLor.Common.Common.StringHelper.StringToInt(c.productid.Split(',')[0]));
                if (m != null)
                {
                    // CustomData is "product number|stock left|donated points|integral price",
                    // with stock left being the audit count minus the sale count.
                    c.CustomData = m.pro_NO + "|" + System.Convert.ToString(System.Convert.ToInt32(m.pro_AuditCount) - System.Convert.ToInt32(m.pro_SaleNum));//获取数据库是否已经被修改
                    c.CustomData = c.CustomData + "|" + System.Convert.ToDecimal(m.pro_DonateIntegral).ToString();
                    c.CustomData = c.CustomData + "|" + System.Convert.ToDecimal(m.pro_IntegralPrice).ToString();
                }
                // Rows that list gift ids and whose first type is below 3 gather their linked rows
                // from the same cart.
                if (!string.IsNullOrEmpty(c.giftsid) && c.giftsid != "0" && System.Convert.ToInt32(c.type.Split(',')[0]) < 3)
                {
                    List<string> data = new List<string>();
                    List<string> giftdata = new List<string>();
                    string id2 = "";
                    string[] arr = c.giftsid.Split(',');
                    foreach (string s in arr) id2 += ",'" + SqlEscape(s) + "'";
                    DataSet ds1 = bll.CardUser("userid='" + SqlEscape(userid) + "' and type!='0' and productid in (" + id2.Substring(1) + ")");
                    if (ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow ad2 in ds1.Tables[0].Rows)
                        {
                            // Linked type 1 rows go to the gift list and type 2 rows to the
                            // accessory list, each as "productid,name,quantity,image,sumprice";
                            // ASCII commas and semicolons in names become full-width so they
                            // cannot break these separators.
                            if (ad2["type"].ToString() == "1")
                                giftdata.Add(ad2["productid"] + "," + ad2["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + ad2["quantity"] + "," + ad2["proimageurl"] + "," + ad2["sumprice"]);
                            else if (ad2["type"].ToString() == "2")
                                data.Add(ad2["productid"] + "," + ad2["proname"].ToString().Replace(",", "，").Replace(";", "；") + "," + ad2["quantity"] + "," + ad2["proimageurl"] + "," + ad2["sumprice"]);
                            else try
                            {
                                // Linked rows of any other type add straight to the totals, and
                                // unconvertible values are ignored.
                                sumprice += System.Convert.ToDecimal(ad2["sumprice"]);
                                sumintegral += System.Convert.ToInt32(ad2["ParvalueAndInte"]);
                            }
                            catch { }
                        }
                        // Appends "|accessories|gifts" to CustomData, each list joined by ';', and
                        // only when linked rows were found.
                        c.CustomData = c.CustomData + "|" + string.Join(";", data.ToArray()) + "|" + string.Join(";", giftdata.ToArray());

                    }
                    ds1.Dispose();

                }
                list.Add(c);
                try
                {
                    // Conversion failures are swallowed; an empty points value throws after
                    // sumprice has been added, so that row's price counts and its points do not.
                    sumprice += System.Convert.ToDecimal(c.sumprice);
                    sumintegral += System.Convert.ToInt32(c.ParvalueAndInte);
                }
                catch { }
            }
            ds.Dispose();
            // Undiscounted totals are kept before sumprice is scaled.
            ProPrice = sumprice;
            PAI = sumintegral;
            if (uid != 0)
            {
                QuameLor.Model.Member.MemberAccount member = new QuameLor.BLL.Member.MemberAccount().GetModel(uid);
                if (member != null)
                {
                    // The rank's Discount divided by 100 becomes the multiplier when positive; a
                    // multiplier of 0.9 on a 200 total leaves sumprice 180 and DiscountPrice 20.
                    Discount = System.Convert.ToDecimal(new QuameLor.BLL.Member.MemberRank().GetModel(member.UserGroup).Discount / 100);
                    if (Discount > 0)
                        sumprice = sumprice * Discount;
                    DiscountPrice = ProPrice - sumprice;
                }
            }
            return list;
        }
        /// <summary>
        /// Builds an HTML fragment listing gift packages the cart qualifies for, each with a
        /// product drop-down, a size drop-down and hidden values for client script.
        /// </summary>
        public string GetSgift(string sum)//赠品
        {
            RandomUser ru = new RandomUser();
            StringBuilder sb = new StringBuilder();
            var bllpackage = new QuameLor.BLL.Product.ProGiftPackage();
            var bllgiftgroup = new QuameLor.BLL.Product.ProGiftGroup();
            var bllpro = new QuameLor.BLL.Product.ProductInfo();
            var bllsize = new QuameLor.BLL.Product.ProSize();
            string where = "";
            string name = "";
            // Uses the same key rule as Page_Load, except that the member name is taken only when
            // both MemberID and MemberName are in the session.
            if (HttpContext.Current.Session["MemberID"] != null && HttpContext.Current.Session["MemberName"] != null)
            {
                name = QuameLor.Web.UI.MemberInfo.GetMemeberName();    //如果有用户信息了，则将会员名称赋值给name
            }
            else
            {
                name = ru.GetHostName() + ru.GetMacAddress();                 //如果没有用户信息的话，则将主机名+MAC地址赋值给name
            }
            decimal sumValue;
            // A sum that is not a number in invariant culture returns an empty fragment.
            if (!decimal.TryParse(sum, NumberStyles.Number, CultureInfo.InvariantCulture, out sumValue))
                return sb.ToString();
            where = " id not in( select giftsid from mx_cart where type=2 and userid='" + SqlEscape(name) + "') and GiftPrice<" + sumValue.ToString(CultureInfo.InvariantCulture) + " and ";//GiftPrice 赠送金额
            var ds = bllpackage.GetGift(where);
            string groupidq = "";
            string prodid = "";
            string gifturl = "";
            int ii;
            int x;
            // Each package's group entries give product ids joined by commas; a package with none,
            // or whose products are not found, adds no HTML.
            for (ii = 0; ii < ds.Tables[0].Rows.Count; ii++)
            {
                groupidq = ds.Tables[0].Rows[ii]["Groupid"].ToString();
                prodid = "";
                var dt = bllgiftgroup.GetPartData(groupidq.ToString());
                for (x = 0; x < dt.Rows.Count; x++)
                {
                    prodid = prodid + dt.Rows[x]["Groupcid"].ToString() + ",";
                }

                if (prodid.TrimEnd(',').ToString().Trim().Length > 0)
                {
                    var dpro = bllpro.GetInPart(prodid.TrimEnd(',').ToString());
                    if (dpro.Rows.Count > 0)
                    {
                        // Element ids end in the package index ii so the client functions select,
                        // addgift and deletegift can find the right block.
                        sb.Append("<div id='selct" + ii + "'><div id='Backselect" + ii + "'><table width='100%' border='0' cellpadding='0' cellspacing='0' class='ming'>\n");
                        sb.Append("<tr>\n");
                        sb.Append("<input type='hidden' id='imageurl" + ii + "' value='" + sp.PicHttp + "' />\n");
                        sb.Append("<td width='10%' align='center'><a href='javascript:void(0)'><img id='prcurl" + ii + "' src='" + sp.PicHttp + dpro.Rows[0]["pro_Thumbnail"].ToString() + "' border='0' width='45px' height='45px' /><br />\n");
                        sb.Append("<img src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/gwc_02.gif' width='50' height='18' /></a></td>\n");
                        sb.Append("<td>\n");
                        sb.Append("<table width='100%' border='0' cellspacing='0' cellpadding='0'>\n");
                        sb.Append("<tr>\n");
                        sb.Append("<td width='303' height='80'>\n");
                        sb.Append("<table width='0' border='0' cellspacing='0' cellpadding='0'>\n");
                        sb.Append("<tr>\n");
                        sb.Append("</tr>\n");
                        sb.Append("<tr>\n");
                        sb.Append("<td width='40%' align='center'>\n");
                        sb.Append("<select name='selectname" + ii + "' onchange='select(" + ii + ")'>\n");
                        for (x = 0; x < dpro.Rows.Count; x++)
                        {
                            // One option per group product, valued by its size set and labelled
                            // "+price元|送name|color" using the package price.
                            sb.Append("<option id='giftname" + x + "' value='" + dpro.Rows[x]["pro_Size"] + "'>+" + ds.Tables[0].Rows[ii]["Price"] + "元|送" + dpro.Rows[x]["pro_Name"] + "|" + dpro.Rows[x]["pro_Color"] + "</option>\n");
                        }
                        sb.Append("</select>\n");

                        // Each product gets a hidden value "thumbnail|size names|product
                        // id|package id", with size names comma-separated and empty when the
                        // product has no size set.
                        for (x = 0; x < dpro.Rows.Count; x++)
                        {

                            string datasize = dpro.Rows[x]["pro_Size"].ToString();
                            gifturl = dpro.Rows[x]["pro_Thumbnail"].ToString() + "|";
                            if (datasize.Trim().ToString() != "")
                            {
                                var tempdt = bllsize.GetSize(datasize);
                                for (int i = 0; i < tempdt.Rows.Count; i++)
                                {
                                    gifturl = gifturl + tempdt.Rows[i]["name"].ToString() + ",";
                                }
                            }
                            gifturl = gifturl.TrimEnd(',') + "|" + dpro.Rows[x]["pro_ID"] + "|" + ds.Tables[0].Rows[ii]["id"];
                            sb.Append("<input type='hidden' id='gifturlsizevalue" + ii + x + "' value='" + gifturl.TrimEnd(',').ToString() + "'/>\n");


                        }
                        sb.Append("</td>\n");
                        sb.Append("</tr>\n");
                        sb.Append("</table>\n");
                        sb.Append("<a href='javascript:void(0)'></a></td>\n");
                        sb.Append("<td width='140'><table width='0' border='0' cellspacing='0' cellpadding='0'>\n");
                        sb.Append("<tr>\n");
                        sb.Append("<td height='30' align='left'> </td>\n");
                        sb.Append("</tr>\n");
                        sb.Append("<tr>\n");
                        sb.Append("<td width='20%' align='center'>\n");
                        sb.Append("<select name='selectsize" + ii + "'>\n");
                        // The size list starts from the first product's size set, always led by a
                        // placeholder with value 0, which alone appears when there is no size set.
                        string valuesize = dpro.Rows[0]["pro_Size"].ToString();
                        if (valuesize.Trim() != "")
                        {
                            sb.Append("<option id='giftsize' value='0'> 请选择尺码</option>\n");
                            var dtsizep = bllsize.GetSize(valuesize);
                            for (x = 0; x < dtsizep.Rows.Count; x++)
                            {
                                sb.Append("<option id='giftsize' value='" + @dtsizep.Rows[x]["name"] + "'>" + @dtsizep.Rows[x]["name"] + "</option>\n");
                            }
                        }
                        else
                        {
                            sb.Append("<option id='giftsize' value='0'> 请选择尺码</option>\n");
                        }
                        sb.Append("</select>\n");
                        sb.Append("</td>\n");
                        sb.Append("</tr>\n");
                        sb.Append("</table></td>\n");
                        // The price cell shows the package's Price column, the same value used in
                        // the option labels.
                        sb.Append("<td width='20%' align='center'>￥" + ds.Tables[0].Rows[ii]["Price"] + "</td>\n");//数据库读取价格
                        sb.Append("<td id='prcinsert" + ii + "' align='center'width='10%' ><a href='javascript:void(0)'><img src='" + sp.DummyPaht + sp.WebSiteTemplatePath + "/images/pic_gwc__r12_c11.jpg' width='103' height='21' border='0' onclick='addgift(" + ii + ")' /></a></td>\n");
                        sb.Append("<td id='prcdelete" + ii + "' style='display:none' width='10%' align='center' onclick='deletegift(" + ii + ")' ><span id='de'style='cursor:pointer'>删除</span></td>");
                        sb.Append("</tr>\n");
                        sb.Append("</table>\n");
                        sb.Append("</td>\n");
                        sb.Append("</tr>\n");
                        sb.Append("</table></div></div>\n");
                    }
                }
            }
            return sb.ToString();
        }
    }
}
