/*
 * Drives the admin pages for gift groups, gift packages, gifts, auctions and group buys end to
 * end, on the shared site that the "site" collection's SiteFixture installs once. Each test signs
 * in a fresh Browser as the installed admin. It creates records through the edit pages' WebForms
 * postbacks, or straight in the database for rows it writes itself. It then changes them through
 * the list pages' posts, whose Option field picks sort, isuse or del and whose answer is the bare
 * text "ok". Results are checked in the returned HTML and in the database through Database's One,
 * Row and Execute, where a given value binds as @v.
 */
using System;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>Admin gift groups, gift packages, gifts, auctions and group buys (jobs A15–A19).</summary>
    [Collection("site")]
    public class AdminPromotionTests
    {
        readonly SiteFixture site;
        /// <summary>
        /// xUnit hands in the collection's one SiteFixture, so the site is installed and running
        /// before any test here starts; the tests reach it through Browser and Database.
        /// </summary>
        public AdminPromotionTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Dir prefixes every admin page used below; Ok and Added are the success texts the edit
        /// pages write after a save, looked for with Contains rather than matching the whole page.
        /// </summary>
        const string Dir = "/admin/product/", Ok = "操作成功，已保存该信息", Added = "操作成功，添加信息保存成功。";

        /// <summary>The table row of the page that starts with the given cells, up to its end, or "".</summary>
        static string RowOf(string page, string start)
        {
            // The row stops just before its closing </tr>, so a pattern anchored with $ matches
            // its last cell; for start "No.12" the text runs from "<tr><td>No.12</td>" to that
            // row's final </td>.
            int i = page.IndexOf("<tr><td>" + start + "</td>");
            return i < 0 ? "" : page.Substring(i, page.IndexOf("</tr>", i) - i);
        }

        static int NewProduct(string name)
        {
            // Only the name is set and cid is the text '0'; One returns the new id from @@IDENTITY
            // as text, so it is converted here.
            return Convert.ToInt32(One("insert into mx_product(pro_Name,cid) values (@v,'0');select @@IDENTITY", name));
        }

        [Fact]
        public void A15_GiftGroupIsMadeOfTwoClassesEditedReorderedSwitchedOffAndDeleted()
        {
            string edit = Dir + "product_giftgroup_edit.aspx", list = Dir + "product_giftgroup_list.aspx";
            using (var user = Browser.SignedInAdmin())
            {
                // Saving a group that has no classes is answered with the empty-group message.
                Assert.Contains("礼品包组不能为空！", user.PostBack(edit, "LinkButton1", "txtName", "空组"));
                // ButInsert goes in as a changed field, not as target, so it posts as the submit
                // button's name, and hfid picks the class to add; each Submit posts the page the
                // previous one returned, so the classes added so far travel with the form.
                string page = user.Submit(edit, user.Get(edit), null, null, "hfid", "1", "ButInsert", "添加");
                page = user.Submit(edit, page, null, null, "hfid", "2", "ButInsert", "添加");
                Assert.Contains("<option value=\"2\">鞋包</option>", page);
                Assert.Contains(Ok, user.Submit(edit, page, "LinkButton1", null, "txtName", "赠品组甲", "txtSort", "3"));
                // The list shows the group's classes joined with commas, here 1,2.
                Assert.Contains("<td>赠品组甲</td><td>1,2</td>", user.Get(list));
                int id = Convert.ToInt32(Row("select id from mx_giftgroup where GroupName=@v", "赠品组甲"));

                // Removing class 1 through the drop-down leaves only 2, the Groupcid checked
                // below; Sort keeps the 3 given at creation because the text field posts back as
                // the page shows it.
                page = user.Submit(edit + "?id=" + id, user.Get(edit + "?id=" + id), null, null, "DropDownList1", "1", "ButDelete", "移除");
                Assert.Contains(Ok, user.Submit(edit + "?id=" + id, page, "LinkButton1", null, "txtName", "赠品组乙"));
                Assert.Equal("赠品组乙|2|1|3", Row("select GroupName,Groupcid,State,Sort from mx_giftgroup where id=@v", id));

                // sort writes SortID as given and isuse flips State, so one call takes the group
                // from 1 to 0, as the row check shows.
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", id.ToString(), "SortID", "8"));
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", id.ToString()));
                Assert.Contains("sort=\"8\" title=\"排序号：8\"", user.Get(list));
                Assert.Equal("0|8", Row("select State,Sort from mx_giftgroup where id=@v", id));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", id.ToString()));
                Assert.DoesNotContain("赠品组乙", user.Get(list));
            }
        }

        [Fact]
        public void A16_GiftPackageOfTwoProductsIsEditedReorderedSwitchedOffAndDeleted()
        {
            string edit = Dir + "productgiftpackage_edit.aspx", list = Dir + "product_giftpackage_list.aspx";
            using (var user = Browser.SignedInAdmin())
            {
                // An empty Groupid is refused, as an empty class list is for gift groups.
                Assert.Contains("礼品包商品不能为空！", user.PostBack(edit, "LinkButton1", "txtName", "空包", "Groupid", ""));
                Assert.Contains(Ok, user.PostBack(edit, "LinkButton1", "txtName", "礼包甲", "txtPrice", "99", "Groupid", "1,2", "txtSort", "5"));
                Assert.Contains("<td>礼包甲</td><td>99.00</td>", user.Get(list));
                int id = Convert.ToInt32(Row("select id from mx_giftpackage where GiftName=@v", "礼包甲"));

                string page = user.Get(edit + "?id=" + id);
                Assert.Contains("<option value=\"1\">", page);
                Assert.Contains("<option value=\"2\">", page);
                // Only name, txtGift and Groupid change; the price field posts back as the page
                // shows it, so Price stays 99.00 while Groupid becomes 1,3.
                Assert.Contains(Ok, user.Submit(edit + "?id=" + id, page, "LinkButton1", null, "txtName", "礼包乙", "txtGift", "5", "Groupid", "1,3"));
                Assert.Equal("礼包乙|1,3|99.00", Row("select GiftName,Groupid,Price from mx_giftpackage where id=@v", id));

                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", id.ToString(), "SortID", "0"));
                Assert.Equal("0", Row("select Sort from mx_giftpackage where id=@v", id));
                // isuse is a toggle: the first call hides the package from the list, the second
                // shows it again.
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", id.ToString()));
                Assert.DoesNotContain("礼包乙", user.Get(list));
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", id.ToString()));
                Assert.Contains("礼包乙", user.Get(list));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", id.ToString()));
                Assert.Null(Row("select id from mx_giftpackage where id=@v", id));
            }
        }

        [Fact]
        public void A17_GiftsAreListedReorderedSwitchedOffAndDeleted()
        {
            string list = Dir + "product_giftpackage.aspx";
            // The gift row is inserted directly with class 1, sort 3 and state 1; the list shows
            // class 1 by its demo-data name.
            int id = Convert.ToInt32(One("insert into mx_progifts(cid,name,sort,state) values (1,@v,3,1);select @@IDENTITY", "赠品袜子"));
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("<td>服装</td><td>赠品袜子</td>", user.Get(list));
                Assert.Equal("ok", user.Post(list, "Option", "sort", "id", id.ToString(), "SortID", "7"));
                // Unlike a gift package, a switched-off gift stays in the list, with its new sort
                // in the row's text box.
                Assert.Equal("ok", user.Post(list, "Option", "isuse", "id", id.ToString()));
                Assert.Contains("id='txtSort" + id + "' value='7'", user.Get(list));
                Assert.Equal("7|0", Row("select sort,state from mx_progifts where id=@v", id));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", id.ToString()));
                Assert.Null(Row("select id from mx_progifts where id=@v", id));
            }
        }

        [Fact]
        public void A18_AuctionIsAddedEditedAndDeletedAndItsTopBidWinsOnlyAfterTheEnd()
        {
            string edit = Dir + "product_auction_edit.aspx", list = Dir + "product_auction_list.aspx";
            int pid = NewProduct("拍卖用商品");
            // An end three days ahead keeps the auction running, so no bid can yet be turned into
            // an order.
            string future = DateTime.Now.AddDays(3).ToString("yyyy-MM-dd HH:mm:ss");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains(Added, user.PostBack(edit, "LinkButton1", "txtAuctionName", "春季拍卖", "txtProductName", "拍卖用商品",
                    "hfid", pid.ToString(), "txtStartTime", "2024-01-01 10:00:00", "txtEndTime", future,
                    "txtStartPrice", "10", "txtAddPrice", "2", "txtDeposit", "5", "txtDescription", "说明"));
                string rows = user.Get(list);
                Assert.Contains("<td>春季拍卖</td><td>拍卖用商品</td>", rows);
                Assert.Contains("auction_bid_info.aspx?w_d_productid=" + pid, rows);
                int id = Convert.ToInt32(Row("select id from mx_productauction where productid=@v", pid));

                // The one @v serves the first two inserts; the third bid is on product 1 and must
                // not show on this product's bid page.
                Execute("insert into mx_product_auction_bid(productid,username,orderno,price) values (@v,'竞拍甲','B1',12);" +
                    "insert into mx_product_auction_bid(productid,username,orderno,price) values (@v,'竞拍乙','B2',16);" +
                    "insert into mx_product_auction_bid(productid,username,orderno,price) values (1,'别的商品的出价','B3',30)", pid);
                string bids = user.Get(Dir + "auction_bid_info.aspx?w_d_productid=" + pid);
                Assert.Contains("拍卖用商品的出价记录", bids);
                Assert.Contains("<td>竞拍乙</td>", bids);
                Assert.DoesNotContain("别的商品的出价", bids);
                Assert.DoesNotContain("转成拍卖订单", bids);

                // Moving the end into the past ends the auction; the edit page answers an update
                // with the same Added text, and the start price lands in the price column.
                Assert.Contains(Added, user.PostBack(edit + "?id=" + id, "LinkButton1", "txtEndTime", "2024-02-01 10:00:00", "txtStartPrice", "12"));
                Assert.Equal("12.00", Row("select price from mx_productauction where id=@v", id));
                bids = user.Get(Dir + "auction_bid_info.aspx?w_d_productid=" + pid);
                string low = Row("select id from mx_product_auction_bid where orderno='B1' and productid=@v", pid);
                string top = Row("select id from mx_product_auction_bid where orderno='B2' and productid=@v", pid);
                // Once the auction has ended, only the highest bid, 16 against 12, gets the link
                // that turns it into an auction order, as its row's last cell; the lower bid keeps
                // its delete button.
                Assert.Matches("<td>竞拍乙</td>.*<td>16.00</td>.*<a href=''>转成拍卖订单</a></td>$", RowOf(bids, "No." + top));
                Assert.Contains("onclick='Del(" + low + ", this)'", RowOf(bids, "No." + low));

                Assert.Equal("ok", user.Post(list, "Option", "del", "id", id.ToString()));
                Assert.DoesNotContain("春季拍卖", user.Get(list));
            }
            // Cleanup also removes bid B3, which was placed on product 1.
            Execute("delete from mx_product_auction_bid where productid=@v or orderno='B3';delete from mx_product where pro_ID=@v", pid);
        }

        [Fact]
        public void A19_GroupBuyIsAddedAndEditedAndItsApplicationAndSignUpAreListedApprovedAndDeleted()
        {
            string edit = Dir + "product_integratepurchas_edit.aspx", list = Dir + "product_integratepurchas_list.aspx";
            string apps = Dir + "sendgroupbuyinfo_list.aspx", signups = Dir + "onlinesignupinfo_list.aspx";
            int pid = NewProduct("团购用商品");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains(Added, user.PostBack(edit, "LinkButton1", "txtProductName", "团购用商品", "hfid", pid.ToString(),
                    "txtStartTime", "2024-01-01", "txtEndTime", "2030-01-01", "txtDeposit", "20", "txtCount", "50",
                    "txtsl", "10", "txtjg", "80", "Conut", "1"));
                int id = Convert.ToInt32(Row("select id from mx_productintegratepurchase where productid=@v", pid));
                // Only the deposit changes; count, ladder count and ladder price post back as the
                // page shows them, giving 25|50|10|80.
                Assert.Contains("操作成功，修改信息保存成功。", user.PostBack(edit + "?q_id=" + id, "LinkButton1", "txtDeposit", "25", "Conut", "1"));
                Assert.Equal("25|50|10|80", Row("select deposit,count,laddercount,ladderPrice from mx_productintegratepurchase where id=@v", id));

                // The application and the sign-up are written through the site's data-access
                // classes rather than a page; the application's activity started a day ago and
                // ends in thirty days.
                new QuameLor.SQLServerDAL.Product.Product_SendGroupBuyInfo().Add(new QuameLor.Model.Product.Product_SendGroupBuyInfo
                {
                    UID = 1, ProductID = pid, BuyCount = 5, Address = "北京", Title = "一起买团购用商品", Synopsis = "", Content = "", Images = "",
                    CreateTime = DateTime.Now, CreateIP = "127.0.0.1", ActivityStartTime = DateTime.Now.AddDays(-1),
                    ActivityEndTime = DateTime.Now.AddDays(30), ActivityQQ = "", Tel = "123", IDCard = "", Name = "发起人"
                });
                // The application's id is read back by product and links the sign-up to it through
                // SID.
                int sid = Convert.ToInt32(Row("select id from mx_product_sendgroupbuyinfo where productid=@v", pid));
                new QuameLor.SQLServerDAL.Product.GroupBuy_OnlineSignUpInfo().Add(new QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo
                {
                    SID = sid, UID = 2, Name = "报名人丙", QQ = "", CreateTime = DateTime.Now, Count = "", SignUpCount = 3, Tel = "", Address = "", Content = ""
                });
                int sign = Convert.ToInt32(Row("select id from mx_groupbuy_onlinesignupinfo where sid=@v", sid));

                // The cell before the edit link shows 3, the sign-up's SignUpCount.
                Assert.Contains("<td>3</td><td><a href=product_integratepurchas_edit.aspx?q_id=" + id + ">", user.Get(list));
                // A new application is listed with 3 signed up, as still gathering and not
                // approved.
                Assert.Matches("<td>一起买团购用商品</td><td>[^<]*</td><td>3人已报名.*<td>正在召集中...</td><td>未通过</td>", RowOf(user.Get(apps), "No." + sid));
                // Choosing 1 in rblA approves the application, which the list then shows as
                // passed.
                Assert.Contains("操作成功.", user.PostBack(Dir + "sendgroupbuyinfo.aspx?id=" + sid, "LinkButton1", "rblA", "1"));
                Assert.Contains("<td>通过</td>", RowOf(user.Get(apps), "No." + sid));
                Assert.Contains("<td>报名人丙</td><td>3</td>", user.Get(signups + "?w_d_sid=" + sid));

                // The sign-up goes before its application, and the application before the group
                // buy, each checked gone in the database.
                Assert.Equal("ok", user.Post(signups, "Option", "del", "id", sign.ToString()));
                Assert.Null(Row("select id from mx_groupbuy_onlinesignupinfo where id=@v", sign));
                Assert.Equal("ok", user.Post(apps, "Option", "del", "id", sid.ToString()));
                Assert.Null(Row("select id from mx_product_sendgroupbuyinfo where id=@v", sid));
                Assert.Equal("ok", user.Post(list, "Option", "del", "id", id.ToString()));
                Assert.DoesNotContain("团购用商品", user.Get(list));
            }
            // The product is deleted last, after every row that refers to it.
            Execute("delete from mx_product where pro_ID=@v", pid);
        }
    }
}
