/*
 * xUnit tests for the admin member pages, sharing the "site" SiteFixture with the other
 * collections. Members are created through the front end with SignUp, one fresh Browser each, and
 * their UIDs are looked up with parameterised queries. Colour and style pages share
 * AddEditSortSwitchDelete, which takes field/value arrays whose second element is the row name.
 * Results are checked both in page HTML and with direct counts in the database.
 */
using System;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>Admin pages for members, remittances, colours, styles, addresses and points (jobs A22–A27).</summary>
    [Collection("site")]
    public class AdminMemberTests
    {
        const string Member = "/admin/member/", Ok = "操作成功，已保存该信息";
        readonly SiteFixture site;
        public AdminMemberTests(SiteFixture site) { this.site = site; }

        static string Uid(string name) { return One("select UID from mx_memberaccount where UserId=@v", name); }

        static void SignUp(params string[] names)
        {
            // A new Browser for each name keeps each sign-up's session apart.
            foreach (string name in names)
                using (var user = new Browser()) user.SignUpAndSignInAsMember(name);
        }

        [Fact]
        public void A22_TwoNewMembersAreListedOneIsLockedOutUnlockedAndDeleted()
        {
            SignUp("a22one", "a22two");
            string one = Uid("a22one"), two = Uid("a22two"), list = Member + "member_list.aspx";
            using (var admin = Browser.SignedInAdmin())
            using (var member = new Browser())
            {
                Assert.Contains("<td>a22one</td><td>a22one@example.com</td><td>普通会员</td>", admin.Get(list));
                Assert.Contains("<td>a22two</td>", admin.Get(list));

                // Once locked, the member's sign-in returns the frozen-account message.
                admin.Post(list, "Option", "locked", "id", one);
                Assert.Contains("该用户已被冻结！", member.SignInAsMember("a22one", Browser.MemberPassword));
                // Filtering by w_d_State=1 lists only locked members, so a22two must be absent
                // from the result.
                string locked = admin.PostBack(list, "LinkButton1", "w_d_State", "1");
                Assert.Contains("<td>a22one</td>", locked);
                Assert.Contains("onclick='Unlocked(" + one + ",this)'>解锁</a>", locked);
                Assert.DoesNotContain("<td>a22two</td>", locked);

                // After the member is unlocked, signing in again succeeds, which the login-info
                // handler confirms with its greeting.
                admin.Post(list, "Option", "Unlocked", "id", one);
                member.SignInAsMember("a22one", Browser.MemberPassword);
                Assert.Contains("您好，a22one。", member.Get("/filehandle/JsonUserLoginInfo.ashx"));

                Assert.Equal("ok", admin.Post(list, "Option", "del", "id", two));
                Assert.DoesNotContain("<td>a22two</td>", admin.Get(list));
                // Deleting a member also removes their mx_memberinfo row.
                Assert.Equal("0", One("select count(*) from mx_memberinfo where UID=@v", two));
            }
        }

        [Fact]
        public void A23_ARemittanceCreditsTheBalanceWithCouponsAndIsRecorded_AnEmptyAmountCreditsNothing()
        {
            SignUp("a23");
            string remit = Member + "member_bank_remit.aspx?uid=" + Uid("a23");
            using (var admin = Browser.SignedInAdmin())
            {
                string page = admin.Get(remit);
                Assert.Contains("<td>a23</td>", page);
                // the amount field carries the page's message for the form's check
                Assert.Contains("validatetype=\"isint\" warning=\"必填\" error=\"该项必须为数字类型\"", page);

                // A deposit of 500 with 20 in coupons shows as 500.00 and 20.00 in the list. It is
                // recorded once in mx_userinandexp and once in mx_userinfonote.
                Assert.Contains("操作成功！", admin.PostBack(remit, "lbSave", "txtMoney", "500", "cbxSendCoupons", "on", "txtCoupons", "20", "txtRemark", "工行汇款"));
                Assert.Contains("<td>a23</td><td>a23@example.com</td><td>普通会员</td><td>500.00</td><td>20.00</td>", admin.Get(Member + "member_list.aspx"));
                Assert.Equal("1", One("select count(*) from mx_userinandexp where UserId=@v and AdsumMoney=500 and PresentCoupons=20 and Remark='工行汇款' and NoteName='admin'", "a23"));
                Assert.Equal("1", One("select count(*) from mx_userinfonote where Username=@v and TicketCount=20", "a23"));

                // Posting an empty amount changes nothing: the capital stays 500 and there is
                // still a single record.
                admin.PostBack(remit, "lbSave", "txtMoney", "");
                Assert.Equal("1", One("select count(*) from mx_memberaccount where UserId=@v and Capital=500", "a23"));
                Assert.Equal("1", One("select count(*) from mx_userinandexp where UserId=@v", "a23"));
            }
        }

        [Fact]
        public void A23_ASecondRemittanceFromTheSamePageAddsToTheFirst()
        {
            SignUp("a23b");
            string remit = Member + "member_bank_remit.aspx?uid=" + Uid("a23b");
            using (var admin = Browser.SignedInAdmin())
            {
                // Submit reuses the page returned by the first save, so the second save posts that
                // page's form state.
                string page = admin.Submit(remit, admin.Get(remit), "lbSave", null, "txtMoney", "500", "cbxSendCoupons", "on", "txtCoupons", "20");
                Assert.Contains("操作成功！", admin.Submit(remit, page, "lbSave", null, "txtMoney", "300", "cbxSendCoupons", "on", "txtCoupons", "10"));
                // The two saves add up: 500 + 300 = 800 in capital and 20 + 10 = 30 in coupons.
                Assert.Equal("1", One("select count(*) from mx_memberaccount where UserId=@v and Capital=800 and Coupons=30", "a23b"));
            }
        }

        [Fact]
        public void A24_A25_EditingAColourOrAStyleKeepsItSwitchedOff()
        {
            string color = Insert("insert into mx_membercolor(name,color,sort,state) values('墨绿','006400',5,0)");
            string style = Insert("insert into mx_memberstyle(name,sort,state) values('复古',5,0)");
            using (var admin = Browser.SignedInAdmin())
            {
                // Both rows are seeded with state 0, and saving a new name must keep them switched
                // off.
                Assert.Contains(Ok, admin.PostBack(Member + "member_color_edit.aspx?id=" + color, "lbtnSave", "txtName", "深绿"));
                Assert.Contains(Ok, admin.PostBack(Member + "member_style_edit.aspx?id=" + style, "lbtnSave", "txtName", "怀旧"));
            }
            Assert.Equal("深绿|0", One("select name+'|'+convert(varchar(10),state) from mx_membercolor where id=" + color));
            Assert.Equal("怀旧|0", One("select name+'|'+convert(varchar(10),state) from mx_memberstyle where id=" + style));
        }

        /// <summary>Adds two rows, edits the second, moves it first, switches the first off and deletes it (A24, A25).</summary>
        static void AddEditSortSwitchDelete(string kind, string table, string[] first, string[] second, string[] edit)
        {
            // kind selects both the list and edit page names, for example "color" gives
            // member_color_list.aspx and member_color_edit.aspx.
            string list = Member + "member_" + kind + "_list.aspx", edit_ = Member + "member_" + kind + "_edit.aspx";
            using (var admin = Browser.SignedInAdmin())
            {
                Assert.Contains(Ok, admin.PostBack(edit_, "lbtnSave", first));
                Assert.Contains(Ok, admin.PostBack(edit_, "lbtnSave", second));
                // Index 1 of each array is the name value, because every array starts with
                // "txtName". max(id) picks the newest row of that name.
                string a = One("select max(id) from " + table + " where name=@v", first[1]), b = One("select max(id) from " + table + " where name=@v", second[1]);
                Func<string, int> at = name => admin.Get(list).IndexOf("<td>" + name + "</td>");
                // at returns -1 when a name is absent, so the >= 0 check keeps a missing row from
                // passing the order test.
                Assert.True(at(first[1]) >= 0 && at(first[1]) < at(second[1]));

                Assert.Contains(Ok, admin.PostBack(edit_ + "?id=" + b, "lbtnSave", edit));
                // A sort of 0 puts the edited row ahead of the first row, whose sort is 1.
                Assert.Equal("ok", admin.Post(list, "Option", "sort", "id", b, "SortID", "0"));
                Assert.True(at(edit[1]) >= 0 && at(edit[1]) < at(first[1]));
                // "isuse" switches row a off, which the list shows as isuse="0".
                Assert.Equal("ok", admin.Post(list, "Option", "isuse", "id", a));
                Assert.Contains("cid=\"" + a + "\" isuse=\"0\"", admin.Get(list));
                Assert.Equal("ok", admin.Post(list, "Option", "del", "id", a));
                Assert.DoesNotContain("<td>" + first[1] + "</td>", admin.Get(list));
                // a sort that is not a number gets the page's message
                Assert.Contains("操作失败，请查看数据格式是否符合要求", admin.PostBack(edit_, "lbtnSave", "txtName", "x", "txtSort", ""));
            }
        }

        [Fact]
        public void A24_ColoursAreAddedEditedReorderedSwitchedAndDeleted()
        {
            AddEditSortSwitchDelete("color", "mx_membercolor", new[] { "txtName", "大红", "txtColor", "FF0000", "txtSort", "1" },
                new[] { "txtName", "天蓝", "txtColor", "87CEEB", "txtSort", "2" }, new[] { "txtName", "湖蓝", "txtColor", "1E90FF" });
            // The edit array has no txtSort, so the sort of 0 comes from the list's sort action.
            Assert.Equal("1E90FF|0", One("select color+'|'+convert(varchar(10),sort) from mx_membercolor where name=@v", "湖蓝"));
        }

        [Fact]
        public void A25_StylesAreAddedEditedReorderedSwitchedAndDeleted()
        {
            AddEditSortSwitchDelete("style", "mx_memberstyle", new[] { "txtName", "商务", "txtSort", "1" },
                new[] { "txtName", "休闲", "txtSort", "2" }, new[] { "txtName", "运动" });
        }

        [Fact]
        public void A26_TheAddressesMembersMadeAreListedAndOneIsDeleted()
        {
            foreach (string name in new[] { "a26one", "a26two" })
                using (var member = new Browser())
                {
                    member.SignUpAndSignInAsMember(name);
                    // Each member adds their own address while signed in, so the admin list shows
                    // one address per member.
                    Assert.Contains("添加成功！", member.Post("/membercenter/memberDeliveryInfo.aspx", "txtUserName", "收件" + name, "ddlProvince", "1",
                        "ddlCity", "4", "ddlBorough", "7", "txtAddress", name + "路1号", "txtZip", "100000", "txtMobile", "13800000000"));
                }
            const string list = "/admin/accessories/ReciveAddress.aspx";
            using (var admin = Browser.SignedInAdmin())
            {
                Assert.Contains("<td>a26one</td><td>收件a26one</td><td>a26one路1号</td><td>13800000000", admin.Get(list));
                Assert.Contains("<td>a26two</td>", admin.Get(list));
                Assert.Equal("ok", admin.Post(list, "Option", "del", "id", One("select ID from mx_receaddress where UserId=@v", "a26one")));
                Assert.DoesNotContain("<td>a26one</td>", admin.Get(list));
                Assert.Contains("<td>a26two</td>", admin.Get(list));
            }
        }

        [Fact]
        public void A27_TheMembersPointsAreListedFoundByNameAndOneIsDeleted()
        {
            SignUp("a27one", "a27two");
            foreach (string name in new[] { "a27one", "a27two" })
                One("insert into mx_integral(userId,orderid,integral,integralStatus,origin) select UID,'',15,0,'购买商品赠送积分。' from mx_memberaccount where UserId=@v", name);
            const string list = "/admin/accessories/pro_points_list.aspx";
            using (var admin = Browser.SignedInAdmin())
            {
                Assert.Contains("<td>a27one</td><td> - </td><td>15.00</td><td>购买商品赠送积分。</td><td>收入</td>", admin.Get(list));
                // Searching by w_l_username returns only a27two's points.
                string found = admin.PostBack(list, "btn:btnSearch", "w_l_username", "a27two");
                Assert.Contains("<td>a27two</td>", found);
                Assert.DoesNotContain("<td>a27one</td>", found);

                // The row to delete is found by the member's UID, not the user name.
                Assert.Equal("ok", admin.Post(list, "Option", "del", "id", One("select id from mx_integral where userId=@v", Uid("a27one"))));
                Assert.DoesNotContain("<td>a27one</td>", admin.Get(list));
                Assert.Contains("<td>a27two</td>", admin.Get(list));
            }
        }
    }
}
