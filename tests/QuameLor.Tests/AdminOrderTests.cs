/*
 * End-to-end xUnit tests for the admin order pages and the customers' cart list. Each test drives
 * the running site through Browser sessions: a member or guest places an order with PlaceOrder or
 * Member, and a signed-in admin works on it. The results are checked in the returned HTML and
 * straight in SQL Server through One, Execute and Insert. Every member name is distinct per test,
 * so rows in mx_memberaccount, mx_orders and the mail sink can be picked out by that name. Tests
 * that add member ranks remove them by the "a20" name prefix in finally, so a failed assert does
 * not leave ranks behind for later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;
using static QuameLor.Tests.Checkout;

namespace QuameLor.Tests
{
    /// <summary>Admin pages for orders and customers' carts (jobs A20, A21).</summary>
    [Collection("site")]
    public class AdminOrderTests
    {
        /// <summary>
        /// List is the page that answers the Option posts (confirm, dis, over, cancel) with "ok".
        /// Ok has no trailing "！", so Assert.Contains matches the save message with or without it.
        /// </summary>
        const string Order = "/admin/order/", List = Order + "order_order_list.aspx", Ok = "操作成功，已保存该信息";
        /// <summary>
        /// Shared through the "site" collection fixture; only the cancel-mail test reads it, for
        /// the run folder that holds the mail sink.
        /// </summary>
        readonly SiteFixture site;
        public AdminOrderTests(SiteFixture site) { this.site = site; }

        /// <summary>Checks out one product on the one-page form (bank remittance, 普通快递 at 10); returns the order number.</summary>
        static string PlaceOrder(Browser user, int product, string name, int price, int points)
        {
            // The first post puts one unit of the product into the cart. The second submits the
            // address and the payment terrace, whose id is looked up by its name, and OrderId
            // reads the new order number from that answer.
            user.Post("/product/shoppingform.aspx", "Option", "add", "productinfo", Line(product, name, "M", price, 1, points));
            return OrderId(user.Post("/product/shoppingform.aspx", Address("100000", "deliver", "1",
                "terrace", One("select Tmid from mx_terracemanage where Tmname=@v", "银行汇款"))));
        }

        /// <summary>
        /// Returns the order number; name is also the member's UserId, which the SQL checks later
        /// filter on.
        /// </summary>
        static string Member(Browser user, string name, int product, string productName, int price, int points)
        {
            user.SignUpAndSignInAsMember(name);
            user.SignInAsMember(name, Browser.MemberPassword); // the session's points now come from the database
            return PlaceOrder(user, product, productName, price, points);
        }

        [Fact]
        public void A20_AFrontOrderIsFoundByDateAndStatusConfirmedPaidInCashDispatchedShippedSignedForAndFinishedWithPointsAndRank()
        {
            // Two ranks are added for this test. The member is expected to end in a20金牌, the one
            // inserted with FastToBe=1 and the higher Priority.
            SQLServerHelper.ExecuteSql("insert into mx_memberrank(Name,Discount,Priority) values (N'a20银牌',100,500)");
            SQLServerHelper.ExecuteSql("insert into mx_memberrank(Name,Discount,Priority,FastToBe) values (N'a20金牌',100,1000,1)");
            try
            {
                using (var member = new Browser())
                using (var admin = Browser.SignedInAdmin())
                {
                    string order = Member(member, "a20m", 3, "轻便跑步鞋", 199, 20), id = One("select Id from mx_orders where OrderId=@v", order);
                    string today = DateTime.Now.ToString("yyyy-MM-dd"), cash = Order + "order_cash_pay.aspx?OrderId=" + id;
                    // The search filters by the shopping date range and status: the new order
                    // shows with status 0 and is gone with status 1. The third search sends an end
                    // date before the start date.
                    Assert.Contains(">" + order + "</a>", admin.PostBack(List, "btnOk", "ShoppingDateD", today, "ShoppingDateX", today, "w_d_OrderStatus", "0"));
                    Assert.DoesNotContain(order, admin.PostBack(List, "btnOk", "ShoppingDateD", today, "ShoppingDateX", today, "w_d_OrderStatus", "1"));
                    Assert.Contains("起始日期大于结束日期", admin.PostBack(List, "btnOk", "ShoppingDateD", today, "ShoppingDateX", "2000-01-01"));

                    Assert.Equal("ok", admin.Post(List, "Option", "confirm", "OId", id, "OrderId", order));
                    // the amount due is the goods' 199 (FanlPrice), not the 209 with the carriage
                    Assert.Contains("输入的金额错误！", admin.PostBack(cash, "lbtnSave", "rdPayTyep", "货到付款", "txtGatheringMoney", "209"));
                    Assert.Contains(Ok, admin.PostBack(cash, "lbtnSave", "rdPayTyep", "货到付款", "txtGatheringMoney", "199"));
                    // "dis" is the step that the operation log below records as 配货中.
                    Assert.Equal("ok", admin.Post(List, "Option", "dis", "OId", id, "OrderId", order));
                    // 发货 on the info page opens order_consignment; the member then signs for the order
                    Assert.Contains("href=\"order_consignment.aspx?OrderId=" + id + "\"", admin.Get(Order + "order_order_info.aspx?OrderId=" + id));
                    Assert.Contains("alert('操作成功，订单已经发货。')", admin.PostBack(Order + "order_consignment.aspx?OrderId=" + id, "lbtnSave"));
                    // The signing-for is done from the member's session, so it does not appear in
                    // the admin rows of the log.
                    Assert.Equal("ok", member.Post("/membercenter/OrderDetail.aspx", "Option", "confirm", "id", id));
                    Assert.Equal("ok", admin.Post(List, "Option", "over", "OId", id, "OrderId", order));

                    string info = admin.Get(Order + "order_order_info.aspx?OrderId=" + id);
                    Assert.Contains("'>a20m</a>", info);
                    Assert.Contains("<td>a20m</td><td>" + today + "</td><td>货到付款</td>", info);
                    // Only rows written by admin(管理员) are matched. The expected array runs from
                    // the last step back to the first, which gives the log's order on the page.
                    var log = Regex.Matches(info, "<td>admin\\(管理员\\)</td><td>([^<]+)</td>").Cast<Match>().Select(m => m.Groups[1].Value);
                    Assert.Equal(new[] { "交易完成", "已发货", "配货中", "已经付款", "已确认" }, log);
                    // Final OrderStatus, PaymentStatus and OgisticsStatus after finishing are 3, 1
                    // and 5.
                    Assert.Equal("3,1,5", One("select convert(varchar(9),OrderStatus)+','+convert(varchar(9),PaymentStatus)+','+convert(varchar(9),OgisticsStatus) from mx_orders where OrderId=@v", order));
                    // 1 for the sign-in, 20 for the order
                    Assert.Equal("21," + One("select Id from mx_memberrank where Name=@v", "a20金牌"),
                        One("select convert(varchar(20),convert(int,Points))+','+convert(varchar(9),UserGroup) from mx_memberaccount where UserId=@v", "a20m"));
                    // Finishing also writes one mx_integral row that credits the order's 20 points
                    // to the member's UID.
                    Assert.Equal(One("select UID from mx_memberaccount where UserId=@v", "a20m") + ",20",
                        One("select convert(varchar(9),userId)+','+convert(varchar(20),convert(int,integral)) from mx_integral where orderid=@v", order));
                    // A fresh session that signs in with the old password shows that finishing the
                    // order left the stored password usable.
                    using (var again = new Browser())
                    {
                        again.SignInAsMember("a20m", Browser.MemberPassword);
                        Assert.Contains("您好，a20m。", again.Get("/filehandle/JsonUserLoginInfo.ashx"));
                    }
                }
            }
            finally { SQLServerHelper.ExecuteSql("delete from mx_memberrank where Name like N'a20%'"); }
        }

        [Fact]
        public void A20_AnOrderFinishedOnItsInfoPageAwardsItsPointsAndKeepsTheMembersPassword()
        {
            using (var member = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                string order = Member(member, "a20i", 3, "轻便跑步鞋", 199, 20), id = One("select Id from mx_orders where OrderId=@v", order);
                // This is the finish step run as a GET on the info page (option=over), not as a
                // post to the list. The expected 21 is again 1 for the sign-in plus 20 for the
                // order.
                Assert.Contains("操作成功，订单已完成交易。", admin.Get(Order + "order_order_info.aspx?option=over&OrderId=" + id + "&OId=" + order));
                Assert.Equal("21", One("select convert(varchar(20),convert(int,Points)) from mx_memberaccount where UserId=@v", "a20i"));
                using (var again = new Browser())
                {
                    again.SignInAsMember("a20i", Browser.MemberPassword);
                    Assert.Contains("您好，a20i。", again.Get("/filehandle/JsonUserLoginInfo.ashx"));
                }
            }
        }

        [Fact]
        public void A20_ACancelledOrderGetsTheCancelMailInTheSink()
        {
            using (var member = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                string order = Member(member, "a20c", 1, "纯棉圆领T恤", 59, 0), id = One("select Id from mx_orders where OrderId=@v", order);
                Assert.Equal("ok", admin.Post(List, "Option", "cancel", "OId", id, "OrderId", order));
                Assert.Equal("2", One("select OrderStatus from mx_orders where OrderId=@v", order));
                // Every .eml file addressed to the member is read. The body is the part after the
                // first blank line, decoded from base64 as UTF-8, so this holds only for
                // single-part base64 mails.
                var bodies = Directory.GetFiles(Path.Combine(site.RunDir, "mail"), "*.eml").Select(File.ReadAllText).Where(t => t.Contains("To: a20c@example.com"))
                    .Select(t => Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Split(t, "\r?\n\r?\n")[1].Trim())));
                // The bodies are joined so that one Contains call searches every matching mail.
                Assert.Contains("尊敬的a20c：您的订单" + order + "已被取消", string.Join("|", bodies));
            }
        }

        [Fact]
        public void A20_TheDetailPageRunsItsWorkflowChangesThePriceAndDeletesALeaveMessage()
        {
            using (var guest = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                // A guest order: there is no member account behind it.
                string order = PlaceOrder(guest, 1, "纯棉圆领T恤", 59, 0), id = One("select Id from mx_orders where OrderId=@v", order);
                string info = Order + "order_order_info.aspx?OrderId=" + id;
                Assert.Contains("href=\"order_modify.aspx?OrderId=" + id + "\"", admin.Get(info));
                Assert.Contains("alert('操作成功，订单已经确认。')", admin.Get(info + "&option=confirm&OId=" + order));
                Assert.Contains("<td>admin(管理员)</td><td>已确认</td>", admin.Get(info));
                // drOption "=" with txtMoney 50 sets the price outright, which the next check sees
                // in FanlPrice.
                Assert.Contains("alert('价格修改成功！')", admin.PostBack(info + "&option=upmon&OId=" + order, "btn:butUpMoney", "drOption", "=", "txtMoney", "50"));
                Assert.Equal("50", One("select FanlPrice from mx_orders where OrderId=@v", order));

                // A bare leave-message row with default values; its identity is the id that the
                // delete post must remove.
                string leave = One("insert into mx_orderleave default values;select @@IDENTITY");
                Assert.Equal("ok", admin.Post(info, "LeaveOption", "delleave", "id", leave));
                Assert.Equal("0", One("select count(*) from mx_orderleave where id=@v", leave));
            }
        }

        [Fact]
        public void A20_BothModifyPagesNeedTheWholeAreaThenSaveTheConsigneeAndLogIt()
        {
            using (var guest = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                string order = PlaceOrder(guest, 1, "纯棉圆领T恤", 59, 0), id = One("select Id from mx_orders where OrderId=@v", order);
                // Prefix of the control names inside the master page's workspace content; the
                // modify pages post their fields under it.
                const string W = "ctl00$workspace$";
                foreach (string page in new[] { "order_modify", "order_order_TelSend" })
                {
                    string path = Order + page + ".aspx?OrderId=" + id;
                    // The refused post sends only the province. The saved one sends the whole area
                    // 1/2/4 and invoice 1, and it uses the page name as the consignee, so each
                    // page's save can be told apart in the row.
                    string refused = admin.PostBack(path, W + "lbtnSave", W + "ddlProvince", "1"), saved = admin.PostBack(path, W + "lbtnSave", W + "txtConsigneeName", page,
                        W + "ddlProvince", "1", W + "ddlCity", "2", W + "ddlBorough", "4", W + "rdInvoice", "1");
                    Assert.Contains("操作失败！请选择省市区。", refused);
                    Assert.Contains("操作成功，已保存该信息！", saved);
                    // each answer fills the area lists once: the refused one so that they can be corrected, the saved one with the saved area
                    Assert.Single(Regex.Matches(refused, "GetCity\\('ddlBorough'").Cast<Match>());
                    Assert.Equal(new[] { "GetCity('ddlBorough','2','4')" }, Regex.Matches(saved, "GetCity\\('ddlBorough'[^)]*\\)").Cast<Match>().Select(m => m.Value));
                    // The three area ids are stored together in ConsigneeProvince as "1,2,4".
                    Assert.Equal(page + "|1,2,4|1", One("select ConsigneeName+'|'+ConsigneeProvince+'|'+convert(varchar(9),Invoice) from mx_orders where OrderId=@v", order));
                }
                // One 修改订单 entry per modify page, so two after the loop.
                Assert.Equal("2", One("select count(*) from mx_ordersoperation where OperationType=N'修改订单' and OrdersId=@v", order));
                // a product deleted since the order still shows as its order line
                Execute("update mx_orderproduct set ProId=9999 where OrderId=@v", id);
                Assert.Contains("纯棉圆领T恤(普通)", admin.Get(Order + "order_order_TelSend.aspx?OrderId=" + id));
            }
        }

        [Fact]
        public void A20_ABankRemittanceOverTheTotalIsRefusedAndTheOneThatCompletesItMarksThePaymentAndTellsTheMember()
        {
            using (var member = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                string order = Member(member, "a20b", 1, "纯棉圆领T恤", 59, 0), id = One("select Id from mx_orders where OrderId=@v", order);
                // The numbers below show the total is 69, the 59 goods plus the 10 carriage. 70 is
                // refused, and 60 is saved but leaves the order unpaid. The later 9 brings the
                // paid sum to 69 and sets PaymentStatus to 1.
                string bank = Order + "order_bank_pay.aspx?OrderId=" + id;
                // a confirmed bank-transfer order links its remittance page
                Assert.Equal("ok", admin.Post(List, "Option", "confirm", "OId", id, "OrderId", order));
                Assert.Contains("href=\"order_bank_pay.aspx?OrderId=" + id + "\"", admin.Get(Order + "order_order_info.aspx?OrderId=" + id));
                Assert.Contains("输入的金额大于了订单总额！", admin.PostBack(bank, "lbtnSave", "txtRemittanceMoney", "70", "txtBosomNote", "b"));
                Assert.Contains(Ok, admin.PostBack(bank, "lbtnSave", "txtRemittanceMoney", "60", "txtPresentTick", "5", "txtBosomNote", "b"));
                Assert.Equal("0", One("select PaymentStatus from mx_orders where OrderId=@v", order));
                // Only this remittance ticks the inform box. The member's single mail is checked
                // next with the 5 coupons given by the earlier remittance.
                Assert.Contains(Ok, admin.PostBack(bank, "lbtnSave", "txtRemittanceMoney", "9", "txtBosomNote", "b", "cbxInformMode$0", "0"));
                Assert.Equal("1", One("select PaymentStatus from mx_orders where OrderId=@v", order));
                Assert.Equal("银行资金确认|5", One("select top 1 m.Body+'|'+convert(varchar(20),convert(int,a.Coupons)) from mx_mailreceiver m inner join mx_memberaccount a on a.UID=m.ReceiverId where a.UserId=@v", "a20b"));
            }
        }

        [Fact]
        public void A20_ABankRemittanceTellsTheMemberOnlyOnceSavedRecordsTheCouponsGivenAndTakesAGuestsOrder()
        {
            using (var member = new Browser())
            using (var guest = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                string order = Member(member, "a20p", 1, "纯棉圆领T恤", 59, 0), id = One("select Id from mx_orders where OrderId=@v", order);
                string bank = Order + "order_bank_pay.aspx?OrderId=" + id;
                // The inform box is ticked here, but the remittance is refused, so no mail may
                // reach the member.
                Assert.Contains("输入的金额大于了订单总额！", admin.PostBack(bank, "lbtnSave", "txtRemittanceMoney", "70", "txtBosomNote", "b", "cbxInformMode$0", "0"));
                Assert.Equal("0", One("select count(*) from mx_mailreceiver m inner join mx_memberaccount a on a.UID=m.ReceiverId where a.UserId=@v", "a20p"));
                Assert.Contains(Ok, admin.PostBack(bank, "lbtnSave", "txtRemittanceMoney", "60", "txtPresentTick", "5", "txtBosomNote", "b"));
                // The accepted remittance is recorded in mx_userinandexp with its amount and the
                // coupons given.
                Assert.Equal("60|5", One("select convert(varchar(20),convert(int,AdsumMoney))+'|'+convert(varchar(20),convert(int,PresentCoupons)) from mx_userinandexp where UserId=@v", "a20p"));

                string guestOrder = PlaceOrder(guest, 1, "纯棉圆领T恤", 59, 0);
                // A guest order paid in full (69) in one remittance is marked paid without any
                // member account.
                Assert.Contains(Ok, admin.PostBack(Order + "order_bank_pay.aspx?OrderId=" + One("select Id from mx_orders where OrderId=@v", guestOrder), "lbtnSave", "txtRemittanceMoney", "69", "txtBosomNote", "b"));
                Assert.Equal("1", One("select PaymentStatus from mx_orders where OrderId=@v", guestOrder));
            }
        }

        [Fact]
        public void A20_AnOrderFinishedOnItsInfoPageOrOnTheListRaisesTheMemberToTheOneRankItQualifiesFor()
        {
            // Insert's result is compared with UserGroup below, so it is the new rank's id. With
            // FastToBe=1 and Priority 2, finishing a 20-point order is expected to raise the
            // member into this rank.
            string rank = Insert("insert into mx_memberrank(Name,Discount,Priority,FastToBe) values (N'a20一级',100,2,1)");
            try
            {
                using (var member = new Browser())
                using (var other = new Browser())
                using (var admin = Browser.SignedInAdmin())
                {
                    string order = Member(member, "a20r", 3, "轻便跑步鞋", 199, 20), id = One("select Id from mx_orders where OrderId=@v", order);
                    // The first member is finished on the info page and the second one on the
                    // list, so both paths are checked against the same rank.
                    Assert.Contains("操作成功，订单已完成交易。", admin.Get(Order + "order_order_info.aspx?option=over&OrderId=" + id + "&OId=" + order));
                    Assert.Equal(rank, One("select UserGroup from mx_memberaccount where UserId=@v", "a20r"));
                    order = Member(other, "a20s", 3, "轻便跑步鞋", 199, 20);
                    Assert.Equal("ok", admin.Post(List, "Option", "over", "OId", One("select Id from mx_orders where OrderId=@v", order), "OrderId", order));
                    Assert.Equal(rank, One("select UserGroup from mx_memberaccount where UserId=@v", "a20s"));
                }
            }
            finally { SQLServerHelper.ExecuteSql("delete from mx_memberrank where Name like N'a20%'"); }
        }

        [Fact]
        public void A20_TheModifyPageFillsEachDateBoxWithItsOwnDateAndKeepsItsOrdersDeliveryWhenAnotherIsOpened()
        {
            using (var guest = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                string first = PlaceOrder(guest, 1, "纯棉圆领T恤", 59, 0), second = PlaceOrder(guest, 1, "纯棉圆领T恤", 59, 0);
                const string W = "ctl00$workspace$";
                foreach (string page in new[] { "order_modify", "order_order_TelSend" })
                {
                    // Courier holds a template with two Date placeholders, and SaleUserType holds
                    // the two dates that the form must put into their own boxes. The row is reset
                    // on each pass because the first page's save runs before the second page
                    // loads.
                    Execute("update mx_orders set Courier=N'送货Date至Date',SaleUserType='2030/1/1,2030/1/5' where OrderId=@v", first);
                    string path = Order + page + ".aspx?OrderId=" + One("select Id from mx_orders where OrderId=@v", first), form = admin.Get(path);
                    Assert.Contains("value=\"2030/1/1\"", form);
                    Assert.Contains("value=\"2030/1/5\"", form);
                    // Opening another order's modify page in the same admin session comes between
                    // the load and the save of the first form.
                    admin.Get(Order + page + ".aspx?OrderId=" + One("select Id from mx_orders where OrderId=@v", second));
                    // Submit sends back the fields of the form loaded earlier. The check after it
                    // shows that the first order's Courier text survives the save.
                    Assert.Contains("操作成功，已保存该信息！", admin.Submit(path, form, W + "lbtnSave", null, W + "ddlProvince", "1", W + "ddlCity", "2", W + "ddlBorough", "4", W + "rdInvoice", "1"));
                    Assert.Equal("送货Date至Date", One("select Courier from mx_orders where OrderId=@v", first));
                }
            }
        }

        [Fact]
        public void A21_TheAdminFindsACustomersCartLineByUserAndDeletesIt()
        {
            using (var guest = new Browser())
            using (var admin = Browser.SignedInAdmin())
            {
                // Puts a cart line in through the cart page itself, not through the checkout form.
                guest.Post("/product/shoppingcart.aspx", "Option", "add", "productinfo", "/p.jpg+纯棉圆领T恤+白色+S+59+0+1+0+0+2|");
                // A guest's cart rows are keyed by the loopback address followed by the value of
                // the guest's quamelor_visitor cookie.
                string user = "127.0.0.1" + guest.Cookie("quamelor_visitor"), shop = Order + "order_shop_list.aspx";
                Assert.Contains("<td>" + user + "</td>", admin.Get(shop));
                Assert.Contains("<td>" + user + "</td>", admin.PostBack(shop, "btn:Button1", "UserName", user, "ShoppingDateD", DateTime.Now.ToString("yyyy-MM-dd")));
                // A user name with an extra character must not match, so the search does not find
                // names that only begin with the typed text.
                Assert.DoesNotContain("<td>" + user + "</td>", admin.PostBack(shop, "btn:Button1", "UserName", user + "x"));
                // The cart line's id is read from mx_cart, and the row count for the user must
                // drop to zero after the delete.
                Assert.Equal("ok", admin.Post(shop, "Option", "del", "id", One("select id from mx_cart where userid=@v", user)));
                Assert.Equal("0", One("select count(*) from mx_cart where userid=@v", user));
            }
        }
    }
}
