/*
 * Checks the shop front pages against the demo data the installer loads. Each test opens a
 * signed-out Browser, fetches pages or handlers, and asserts on the returned HTML text. When a
 * case needs other data (a closed site, a product's property list, extra gift packages), the test
 * changes rows through SQLServerHelper and restores them in a finally block. This keeps the shared
 * demo data intact for the other tests of the "site" collection.
 */
using System;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>The shop front on the demo data: home, finding products, a product, a catalogue request, articles, the small handlers.</summary>
    [Collection("site")]
    public class ShopFrontTests
    {
        /// <summary>
        /// Demo product names searched for in pages. Tee and Striped are in class 1 and Shoes is
        /// not; Shoes belongs to brand 2.
        /// </summary>
        const string Tee = "纯棉圆领T恤", Striped = "条纹V领T恤", Shoes = "轻便跑步鞋";
        readonly SiteFixture site;
        public ShopFrontTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Reads a single count through Database.One, for the catalogue-request checks.
        /// </summary>
        static int Count(string sql, string value)
        {
            return Convert.ToInt32(One(sql, value));
        }

        [Fact]
        public void HomeShowsProductsBrandsAndAnArticle_AndAClosedSiteOnlyItsMessage()
        {
            using (var user = new Browser())
            {
                string home = user.Get("/");
                Assert.Contains(Tee, home);
                Assert.Contains(Shoes, home);
                Assert.Contains("Lor Sport", home);
                Assert.Contains("QuameLor网上商城开业了", home);

                // With CloseWebSite=1, the whole answer must equal the CloseWebSiteInfo text, with
                // no other markup.
                SQLServerHelper.ExecuteSql("update mx_websetting set CloseWebSite=1");
                try { Assert.Equal(SQLServerHelper.GetSingle("select CloseWebSiteInfo from mx_websetting").ToString(), user.Get("/default.aspx")); }
                finally { SQLServerHelper.ExecuteSql("update mx_websetting set CloseWebSite=0"); }
            }
        }

        [Fact]
        public void AClassListsItsProducts_FilteredByBrandAndPrice_OrderedByPrice()
        {
            using (var user = new Browser())
            {
                // order=2 sorts by price from low to high and order=-2 from high to low, so Tee,
                // the cheaper one, comes first here and last below.
                string page = user.Get("/product/productclass.aspx?q_proId=1&order=2");
                // Only the text from the filter block onward is searched, so product names
                // elsewhere on the page do not count.
                Assert.DoesNotContain(Shoes, page.Substring(page.IndexOf("class=\"filter\"")));
                Assert.True(page.IndexOf(Tee) < page.IndexOf(Striped), "price low to high");
                page = user.Get("/product/productclass.aspx?q_proId=1&order=-2");
                Assert.True(page.IndexOf(Striped) < page.IndexOf(Tee), "price high to low");

                // Class 1 has nothing of brand 2, while brand 2 alone lists Shoes.
                Assert.Contains("没有找到符合条件的商品。", user.Get("/product/productclass.aspx?q_proId=1&brand=2"));
                Assert.Contains(Shoes, user.Get("/product/productclass.aspx?brand=2"));
                // the price range is compared with the cost price when there is one: 30 and 40 here
                page = user.Get("/product/productclass.aspx?q_proId=1&price1=35&price2=50");
                Assert.Contains(Striped, page);
                // Only the list between the filter and the pager is searched, because Tee's name
                // may still show elsewhere on the page.
                Assert.DoesNotContain(Tee, page.Substring(page.IndexOf("class=\"filter\""), page.IndexOf("class=\"pager\"") - page.IndexOf("class=\"filter\"")));
                Assert.Contains("共 1 件商品", page);
            }
        }

        [Fact]
        public void AKeywordFindsAProduct_ANonsenseOneShowsTheEmptyResult()
        {
            using (var user = new Browser())
            {
                // The keyword is percent-encoded as UTF-8, as a browser sends it.
                Assert.Contains(Shoes, user.Get("/product/search.aspx?keyword=" + Uri.EscapeDataString("跑步鞋")));
                string empty = user.Get("/product/search.aspx?keyword=qxzvwk");
                Assert.Contains("没有找到符合条件的商品。", empty);
                // An empty result has no next-page link.
                Assert.DoesNotContain("下一页", empty);
            }
        }

        [Fact]
        public void AProductShowsItsSizesAlbumAndGiftPackages_RemembersItAsViewed_AndAnUnknownOneGoesHome()
        {
            using (var user = new Browser())
            {
                string page = user.Get("/product/product_content.aspx?q_proId=1");
                Assert.Contains("<span class=\"size\">M</span>", page);
                Assert.Contains("S/165", page);
                Assert.Contains("/uploadfiles/product/list/t001-2.jpg", page);
                Assert.Contains("可机洗", page);
                // the value of property 1 is its own, not that of a property whose id starts with 1
                SQLServerHelper.ExecuteSql("update mx_product set pro_Property='1,纯棉|12,麻|' where pro_ID=1");
                // The finally block puts the single-property value back, so later reads of product
                // 1 see the demo data.
                try { Assert.Contains("面料：纯棉（纯棉）", user.Get("/product/product_content.aspx?q_proId=1")); }
                finally { SQLServerHelper.ExecuteSql("update mx_product set pro_Property='1,纯棉|' where pro_ID=1"); }
                Assert.Contains("满额赠送：T恤两件套", page);
                Assert.Contains("客服电话：010-00000000", page);

                // every package of the product shows: the admin's default type 0 and a second one of a type
                SQLServerHelper.ExecuteSql("insert into mx_giftpackage(GiftName,Groupid,GiftPrice,Price,Type,State,Sort,Notes) values (N'T恤套装甲','1,3',200,258,0,1,2,''),(N'T恤套装乙','1,2',150,138,1,1,3,'')");
                try
                {
                    page = user.Get("/product/product_content.aspx?q_proId=2");
                    Assert.Contains("商品套装：T恤套装甲", user.Get("/product/product_content.aspx?q_proId=3"));
                    Assert.Contains("满额赠送：T恤套装乙", page);
                    Assert.Contains("满额赠送：T恤两件套", page);
                }
                finally { SQLServerHelper.ExecuteSql("delete from mx_giftpackage where GiftName like N'T恤套装%'"); }
                // The history block on product 2's page lists Tee, because this browser opened
                // product 1 earlier.
                Assert.Contains(Tee, page.Substring(page.IndexOf("id=\"history\"")));

                // An unknown product id lands on a page with the home content, recognised by 推荐品牌.
                Assert.Contains("推荐品牌", user.Get("/product/product_content.aspx?q_proId=9999"));
            }
        }

        [Fact]
        public void ACatalogueRequestIsStored_AnIncompleteOneIsNot()
        {
            using (var user = new Browser())
            {
                // Clock ticks modulo 100000 give a name like req12345, so runs on the same
                // database are unlikely to reuse a name.
                string name = "req" + DateTime.Now.Ticks % 100000;
                Assert.Contains("提交成功！", user.Post("/product/require.aspx", "textName", name, "ddlProvince", "1", "ddlCity", "4",
                    "ddlBorough", "7", "Address", "长安街1号", "Zip", "100000", "Tel", "", "Mobile", "13800000000"));
                Assert.Equal(1, Count("select count(*) from mx_magazine where recivename=@v and mobile='13800000000'", name));

                // The same request with an empty zip is refused: the form comes back and no row is
                // stored for the changed name.
                string page = user.Post("/product/require.aspx", "textName", name + "x", "ddlProvince", "1", "ddlCity", "4",
                    "ddlBorough", "7", "Address", "长安街1号", "Zip", "", "Tel", "", "Mobile", "13800000000");
                Assert.Contains("name=\"textName\"", page);
                Assert.Equal(0, Count("select count(*) from mx_magazine where recivename=@v", name + "x"));
            }
        }

        [Fact]
        public void AnArticleOpensFromItsChannel()
        {
            using (var user = new Browser())
            {
                string list = user.Get("/article/index.aspx?q_Id=001");
                Assert.Contains("商城公告", list);
                // Takes the first read link, from its start up to the closing quote of the
                // attribute, and opens it.
                int at = list.IndexOf("/article/read.aspx?q_Id=");
                Assert.True(at > 0, list);
                string read = user.Get(list.Substring(at, list.IndexOf('"', at) - at));
                Assert.Contains("欢迎光临QuameLor网上商城", read);
                string empty = user.Get("/article/index.aspx?q_Id=001&keyword=qxzvwk");
                Assert.Contains("没有文章。", empty);
                Assert.DoesNotContain("下一页", empty);
            }
        }

        [Fact]
        public void TheHandlersAnswerWithTheirOptions_SourceAndCityPagesForward()
        {
            using (var user = new Browser())
            {
                // Child categories are indented with &nbsp;. The json form marks the value passed
                // in as selected.
                Assert.Contains("<option value=\"3\">&nbsp;&nbsp;&nbsp;T恤</option>", user.Get("/filehandle/GetProduct_category_select.ashx"));
                Assert.Contains("\"value\":3,\"selected\":true", user.Get("/filehandle/GetProduct_category_select.ashx?json=1&value=3"));
                Assert.Contains("<option value=\"2\" selected=\"selected\">Lor Sport</option>", user.Get("/filehandle/productbrand_select.ashx?name=brand&value=2"));
                // The channel handler lists options as text "label|id" joined by commas: the top
                // level for channel 0, and the 商城公告 channel for 001.
                Assert.StartsWith("→顶级类别|0,", user.Get("/filehandle/active_option.ashx?channelId=0"));
                Assert.Contains(",┝商城公告|001", user.Get("/filehandle/active_option.ashx?channelId=001"));

                // websource forwards to the url given and stores the source in the asFrom cookie.
                // An outside url is not followed; the visitor lands on the home content, as with
                // cookie.aspx.
                Assert.Contains("跑步鞋", user.Get("/websource/websource.aspx?source=ad1&url=" + Uri.EscapeDataString("/product/search.aspx?keyword=" + Uri.EscapeDataString("跑步鞋"))));
                Assert.Equal("ad1", user.Cookie("asFrom"));
                Assert.Contains("推荐品牌", user.Get("/websource/websource.aspx?url=http://example.com/"));
                Assert.Contains("推荐品牌", user.Get("/controls/cookie.aspx"));
            }
        }
    }
}
