using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;
using static QuameLor.Tests.Checkout;

namespace QuameLor.Tests
{
    [Collection("site")]
    public class CheckoutTests
    {
        const string Cart = "/product/shoppingcart.aspx", Form = "/product/shoppingform.aspx";
        readonly SiteFixture site;
        public CheckoutTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Looks up a payment entry's Tmid by its name, which is the value the terrace field of the
        /// checkout forms carries.
        /// </summary>
        static string Terrace(string name) { return One("select Tmid from mx_terracemanage where Tmname=@v", name); }

        [Fact]
        public void F11_AGuestAddsTwoProductsFromTheirPagesChangesAQuantityAndRemovesOne()
        {
            using (var guest = new Browser())
            {
                Assert.Equal("ok", guest.Post(Cart, "Option", "add", "productinfo", FromPage(guest, 1, "M", 2)));
                Assert.Equal("ok", guest.Post(Cart, "Option", "add", "productinfo", FromPage(guest, 2, "L", 1)));
                string cart = guest.Get(Cart);
                Assert.Contains("<td>M</td>", cart);
                // what the cart's buttons post (UpdateCart, DelCart in the front script)
                Match[] rows = Regex.Matches(cart, "DelCart\\((\\d+), '(\\d*)', '([^']*)'\\)").Cast<Match>().ToArray();
                // rows[0] is the line for product 1 and rows[1] the line for product 2; each
                // DelCart call yields that line's id, type and time.
                Assert.Equal("ok", guest.Post(Cart, "Option", "update", "id", rows[0].Groups[1].Value, "quantity", "3"));
                Assert.Equal("ok", guest.Post(Cart, "Option", "delete", "id", rows[1].Groups[1].Value, "type", rows[1].Groups[2].Value, "time", rows[1].Groups[3].Value));
                Assert.Contains("{\"count\":1,\"sumprice\":177.00,", guest.Post(Cart, "Option", "getshoppingcartcount"));
            }
            // a quantity below 1 adds nothing; a page opened before a price change is carted at the shop's price
            using (var guest = new Browser())
            {
                guest.Post(Cart, "Option", "add", "productinfo", Line(1, "纯棉圆领T恤", "S", 59, -1));
                Assert.Contains("{\"count\":0,", guest.Post(Cart, "Option", "getshoppingcartcount"));
                // The sum is 2 × 59 = 118.00, not 2 × 49, so the posted price is not the one used.
                guest.Post(Cart, "Option", "add", "productinfo", Line(1, "纯棉圆领T恤", "S", 49, 2));
                Assert.Contains("{\"count\":1,\"sumprice\":118.00,", guest.Post(Cart, "Option", "getshoppingcartcount"));
            }
        }

        [Fact]
        public void F11_AProductTakenOutOfTheShopAfterItWasCartedLeavesTheCartAndCheckoutOpen()
        {
            using (var guest = new Browser())
            {
                guest.Post(Cart, "Option", "add", "productinfo", Line(1, "纯棉圆领T恤", "S", 59, 1));
                Execute("update mx_cart set productid='99999' where userid=@v", "127.0.0.1" + guest.Cookie("quamelor_visitor"));
                // The cart page, the count and the form page must all still show the line by its
                // stored name.
                Assert.Contains("纯棉圆领T恤", guest.Get(Cart));
                Assert.Contains("{\"count\":1,", guest.Post(Cart, "Option", "getshoppingcartcount"));
                Assert.Contains("纯棉圆领T恤", guest.Get(Form));
            }
        }

        [Fact]
        public void F12_AGuestChecksOutInFourStepsAndAnEmptyAddressFieldGetsThePagesMessage()
        {
            using (var guest = new Browser())
            {
                guest.Post(Cart, "Option", "add", "productinfo", FromPage(guest, 1, "L", 3));
                // An address post with an empty first Address argument must come back with the
                // page's incomplete-address message.
                Assert.Contains("请填写完整的收货地址", guest.Post("/order/OrderAddress.aspx", Address("")));
                string ship = guest.Post("/order/OrderAddress.aspx", Address("100000"));
                // The saved address's id is read from the address field that the following steps
                // post back.
                string address = Regex.Match(ship, "name=\"address\" value=\"(\\d+)\"").Groups[1].Value;
                string bank = Terrace("银行汇款");
                // The shipping step must offer bank transfer as a payment choice before the
                // payment step is posted with it.
                Assert.Contains("name=\"terrace\" value=\"" + bank + "\"", guest.Post("/order/OrderShip.aspx?address=" + address, "address", address, "deliver", "1"));
                string order = OrderId(guest.Post("/order/OrderPayment.aspx?address=" + address + "&deliver=1", "address", address, "deliver", "1", "terrace", bank));

                DataRow o = FirstRow("select Id, UserId, FactPrice, PaymentType, Courier, ConsigneeName from mx_orders where OrderId=@v", order);
                Assert.Equal(new object[] { "127.0.0.1" + guest.Cookie("quamelor_visitor"), 187m, bank, "普通快递", "张三" }, o.ItemArray.Skip(1).ToArray());
                DataRow p = FirstRow("select ProId, ProNum, ProYardage, ProPrice from mx_orderproduct where OrderId=@v", o["Id"].ToString());
                Assert.Equal(new object[] { 1, 3, "L", 59m }, p.ItemArray);
                // Placing the order empties the guest's cart.
                Assert.Contains("购物车中没有商品", guest.Get(Cart));
            }
        }

        [Fact]
        public void F12_AMemberFromAnAllianceLinkChecksOutOnOnePageAtTheMemberPriceAndGetsTheMail()
        {
            using (var member = new Browser())
            {
                member.Post(Cart, "Option", "add", "productinfo", FromPage(member, 2, "L", 2));
                member.SignUpAndSignInAsMember("c15m");
                // Adds a rank with Discount 80 and makes it the member's group, so the form shows
                // 158 × 0.8 = 126.40.
                SQLServerHelper.ExecuteSql("insert into mx_memberrank(Name,Discount,Priority) values (N'八折会员',80,9)");
                SQLServerHelper.ExecuteSql("update mx_memberaccount set UserGroup=(select max(Id) from mx_memberrank) where UserId='c15m'");
                // The alliance link with source demo01 is what the order's FromWhere is expected
                // to carry.
                member.Get("/websource/websource.aspx?source=demo01");
                // Signs in again after the rank and source changes, before the form page is read.
                member.SignInAsMember("c15m", Browser.MemberPassword);
                Assert.Contains("商品金额：￥126.40（会员价）", member.Get(Form));
                string order = OrderId(member.Post(Form, Address("200000", "deliver", "2", "terrace", Terrace("银行汇款"))));

                DataRow o = FirstRow("select UserId, TotalPrice, FactPrice, FromWhere, RebateMoney, OrderType from mx_orders where OrderId=@v", order);
                // TotalPrice 158 is 2 × 79; FactPrice 146.40 is the member price 126.40 plus 20
                // for deliver option 2; RebateMoney 7.32 is 5% of 146.40.
                Assert.Equal(new object[] { "c15m", 158m, 146.40m, "demo01", 7.32m, 2 }, o.ItemArray);
                // Takes the last .eml file, in file-name order, from the run folder's mail
                // directory that is addressed to the member.
                string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(site.RunDir, "mail"), "*.eml").OrderBy(f => f)
                    .Last(f => File.ReadAllText(f).Contains("To: c15m@example.com")));
                // The body after the first blank line is Base64-encoded UTF-8 text, and it must
                // contain the order number.
                Assert.Contains(order, Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Split(mail, "\r?\n\r?\n")[1].Trim())));
            }
        }

        [Fact]
        public void F12_TwoGuestsCheckingOutAtOnceGetTwoOrderNumbersEachWithItsOwnProduct()
        {
            using (var one = new Browser())
            using (var two = new Browser())
            {
                one.Post(Cart, "Option", "add", "productinfo", Line(1, "纯棉圆领T恤", "S", 59, 1));
                two.Post(Cart, "Option", "add", "productinfo", Line(2, "条纹V领T恤", "S", 79, 1));
                string[] fields = Address("100000", "deliver", "1", "terrace", Terrace("银行汇款"));
                // Both form posts run at the same time on thread-pool tasks; Result blocks until
                // each task has its order number.
                var placed = new[] { one, two }.Select(g => Task.Run(() => OrderId(g.Post(Form, fields)))).ToArray();
                string[] orders = placed.Select(t => t.Result).ToArray();
                Assert.NotEqual(orders[0], orders[1]);
                // Each order's product must be its own guest's: product 1 for the first order and
                // product 2 for the second.
                Assert.Equal(new[] { "1", "2" }, orders.Select(o => One("select p.ProId from mx_orderproduct p inner join mx_orders o on o.Id=p.OrderId where o.OrderId=@v", o)));
            }
        }

        [Fact]
        public void F12_AGuestCannotPickOrDeleteAnotherGuestsAddress()
        {
            using (var one = new Browser())
            using (var two = new Browser())
            {
                one.Post(Cart, "Option", "add", "productinfo", Line(1, "纯棉圆领T恤", "S", 59, 1));
                two.Post(Cart, "Option", "add", "productinfo", Line(2, "条纹V领T恤", "S", 79, 1));
                string address = Regex.Match(one.Post("/order/OrderAddress.aspx", Address("300000")), "name=\"address\" value=\"(\\d+)\"").Groups[1].Value;
                Assert.NotEmpty(address);
                // Guest two passes guest one's address id to the edit, payment and ship pages, and
                // none of them may render it as a selectable address.
                Assert.DoesNotContain("name=\"address\" value=\"" + address + "\"", two.Get("/order/OrderAddress.aspx?OperType=1&OperID=" + address));
                Assert.DoesNotContain("name=\"address\" value=\"" + address + "\"", two.Get("/order/OrderPayment.aspx?address=" + address + "&deliver=1"));
                Assert.DoesNotContain("name=\"address\" value=\"" + address + "\"", two.Get("/order/OrderShip.aspx?address=" + address));
                // The delete still answers "ok" for another guest's address, but the row must
                // exist afterwards.
                Assert.Equal("ok", two.Post("/order/OrderAddress.aspx", "Option", "del", "id", address));
                Assert.Equal(address, One("select ID from mx_receaddress where ID=@v", address));
            }
        }

        /// <summary>
        /// Drops sign, sign_type and empty values, sorts the rest by key ordinally, joins them as
        /// key=value with &amp;, appends the key and hashes the UTF-8 bytes to lowercase hex. For
        /// a=1, b=2, sign=x and key k, the hashed text is "a=1&amp;b=2k".
        /// </summary>
        static string Sign(IEnumerable<KeyValuePair<string, string>> query, string key)
        {
            string text = string.Join("&", query.Where(p => p.Key != "sign" && p.Key != "sign_type" && p.Value != "")
                .OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)) + key;
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void S04_TheAlipayRequestIsSignedAndOnlyAVerifiedCallbackWithTheShopsKeyMarksTheOrderPaid()
        {
            // Gives the shop's Alipay entry a seller, key and account, so the payment page can
            // build a signed request.
            SQLServerHelper.ExecuteSql("update mx_terracemanage set Tmseller='2088000000000001', Tmkey='c15key', Tmaccount='pay@example.com' where Tmname=N'支付宝'");
            using (var guest = new Browser())
            using (var raw = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:" + TestStack.SitePort) })
            {
                guest.Post(Cart, "Option", "add", "productinfo", Line(1, "纯棉圆领T恤", "S", 59, 1));
                string order = OrderId(guest.Post(Form, Address("100000", "deliver", "1", "terrace", Terrace("支付宝"))));
                // An unknown order number gets the invalid-or-expired message rather than a
                // redirect.
                Assert.Contains("订单无效或者已经过期", guest.Get("/onlinepayment/alipay/Default.aspx?OrderId=MX0"));

                // raw does not follow redirects, so the gateway URL is read straight from the
                // Location header.
                string gateway = raw.GetAsync("/onlinepayment/alipay/Default.aspx?OrderId=" + order).Result.Headers.Location.ToString();
                Assert.StartsWith("https://www.alipay.com/cooperate/gateway.do?", gateway);
                // Splits the query into a dictionary and turns + into spaces before unescaping; a
                // repeated key would make ToDictionary throw.
                var query = gateway.Substring(gateway.IndexOf('?') + 1).Split('&').Select(p => p.Split('='))
                    .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
                // The price 69.00 is the 59 product plus 10 for deliver option 1, and the sign
                // must equal the one rebuilt with c15key.
                Assert.Equal(new[] { order, "69.00", Sign(query, "c15key") }, new[] { query["out_trade_no"], query["price"], query["sign"] });

                // Writes notify id c15-n1 to the run folder's file and c15-n2 to the site's data
                // file; the callbacks below expect only c15-n1 to pass.
                File.WriteAllText(Path.Combine(site.RunDir, "alipay_verified.txt"), "c15-n1\n");
                File.WriteAllText(site.SitePath("data/alipay_verified.txt"), "c15-n2\n");
                // Builds a return_url callback signed with the given key and carrying the given
                // notify id; sign_type is added after signing, since Sign leaves it out anyway.
                Func<string, string, string> callback = (key, notifyId) =>
                {
                    var back = new Dictionary<string, string> { { "out_trade_no", order }, { "subject", "订单号:" + order },
                        { "trade_no", "2010000001" }, { "trade_status", "WAIT_SELLER_SEND_GOODS" }, { "notify_id", notifyId } };
                    back["sign"] = Sign(back, key);
                    return guest.Get("/onlinepayment/alipay/return_url.aspx?" + string.Join("&", back.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value))) + "&sign_type=MD5");
                };
                // A wrong key fails, and so does the right key with c15-n2, and the order stays at
                // PaymentStatus 0.
                Assert.Contains("验证失败", callback("forged", "c15-n1"));
                Assert.Contains("验证失败", callback("c15key", "c15-n2"));
                Assert.Equal(0, FirstRow("select PaymentStatus from mx_orders where OrderId=@v", order)[0]);
                // The right key with c15-n1 sets PaymentStatus to 4 and records 59, the goods
                // amount rather than the 69 charged, as the gathered money.
                Assert.Contains("支付成功！", callback("c15key", "c15-n1"));
                Assert.Equal(4, FirstRow("select PaymentStatus from mx_orders where OrderId=@v", order)[0]);
                Assert.Equal(59m, FirstRow("select gatheringmoney from mx_paymentmoney where orderid=@v", order)[0]);
                // the buyer's browser comes back to the return page again: still paid, no second payment row
                Assert.Contains("支付成功！", callback("c15key", "c15-n1"));
                Assert.Equal("1", One("select count(*) from mx_paymentmoney where orderid=@v", order));

                // Tenpay: the merchant and key of the shop's Tenpay entry, the amount of the stored order
                string tenpayId = Insert("insert into mx_terracemanage ([Tmname], [Tmgarden], [Tmaccount], [Tmkey], [Tmseller], [Tmexpenses], [Tmputoutid], [Tmputouttypeid], [Tmsetup], [Tmtaxis]) values (N'财付通', '1', '', 'k', '1234567890', N'在线支付', 1, 0, 1, 3)");
                try
                {
                    string tenpay = raw.GetAsync("/tenpaymd5/md5_pay.aspx?OrdersID=" + order).Result.Headers.Location.ToString();
                    Assert.Contains("pay_gate.cgi?cmdno=1&", tenpay);
                    Assert.Contains("&bargainor_id=1234567890&", tenpay);
                    // total_fee is the 69.00 order amount in hundredths, 6900.
                    Assert.Contains("&sp_billno=" + order + "&total_fee=6900&", tenpay);
                }
                finally { Execute("delete from mx_terracemanage where Tmid=@v", tenpayId); }
            }
        }
    }
}
