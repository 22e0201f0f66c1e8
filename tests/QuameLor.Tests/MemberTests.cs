/*
 * Exercises the member side of the running shop from the outside. Each test opens one or more
 * Browser sessions against the site shared through the "site" collection fixture. It signs members
 * up or in with the code read from the check image, posts the member-centre forms and handlers,
 * and checks both the answer text and the rows the site wrote, using Database.One and Execute.
 * Each test signs up members under names of its own, because all tests share one installed
 * database. The forum test changes a site setting and sets it back in a finally block.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using QuameLor.Common.Common;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>
    /// Tests in this class share the single SiteFixture with every other class of the "site"
    /// collection, and xUnit runs the tests of one collection one after another, not in parallel.
    /// </summary>
    [Collection("site")]
    public class MemberTests
    {
        /// <summary>
        /// Gives access to the fixture's mail sink (MailTo) and to files in the run folder
        /// (SitePath).
        /// </summary>
        readonly SiteFixture site;
        public MemberTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// The login-info handler's answer. Signed in, it holds the greeting "您好，name。"; signed
        /// out, it holds a sign-in link ending in "登录&lt;/a&gt;". Tests search it for one or the
        /// other.
        /// </summary>
        static string Welcome(Browser user)
        {
            return user.Get("/filehandle/JsonUserLoginInfo.ashx");
        }

        [Fact]
        public void M01_SignUpWithTheCodeFromTheImageStoresTheMemberAndSignsIn()
        {
            using (var user = new Browser())
            {
                // The sign-in page must link the same sign-up handler that SignUpAndSignInAsMember
                // posts to.
                Assert.Contains("filehandle/userregform.ashx", user.Get("/membercenter/UserLogin.aspx"));
                user.SignUpAndSignInAsMember("m01");
                Assert.Contains("您好，m01。", Welcome(user));
                // The stored password must equal DEncryptHelper.Encrypt of the password with
                // argument 1, so the plain text is not what the table holds.
                Assert.Equal(DEncryptHelper.Encrypt(Browser.MemberPassword, 1), One("select PassWord from mx_memberaccount where UserId=@v", "m01"));
                // Exactly one info row joined on UID shows that sign-up wrote both the account and
                // its info row and linked them.
                Assert.Equal(1, Convert.ToInt32(One("select count(*) from mx_memberinfo i inner join mx_memberaccount a on a.UID=i.UID where a.UserId=@v", "m01")));
            }
        }

        [Fact]
        public void M01_SignUpRefusesAWrongCodeATakenNameOrEmailAndAShortPassword()
        {
            using (var user = new Browser())
            {
                user.SignUpAndSignInAsMember("m01taken");
                // One code is read and reused for all the posts below. They expect it to still be
                // accepted after the wrong-code attempt and after each refused sign-up.
                string code = user.ReadCheckCode("/filehandle/loginVerifyCodeImg.ashx");
                // ajax=1 makes the handler answer with the short error text compared exactly
                // below. The arguments are name, email, password, code, in that order.
                Func<string, string, string, string, string> signUp = (name, email, password, vcode) => user.Post("/filehandle/userregform.ashx",
                    "ajax", "1", "txtName", name, "txtEmail", email, "txtPassword", password, "txtValidateCode", vcode);
                // Each call changes one field of an otherwise valid new sign-up, so each answer
                // names only that field's error.
                Assert.Equal("{error:{message:'验证码错误！'}}", signUp("m01new", "m01new@example.com", "Secret123", "?"));
                Assert.Equal("{error:{message:'已经存在该账号！'}}", signUp("m01taken", "m01new@example.com", "Secret123", code));
                Assert.Equal("{error:{message:'已经存在该邮箱！'}}", signUp("m01new", "m01taken@example.com", "Secret123", code));
                // "12345" is five characters, one under the six-character minimum the message
                // names.
                Assert.Equal("{error:{message:'密码不能小于6位！'}}", signUp("m01new", "m01new@example.com", "12345", code));
                // The name check answers "true" for a free name and the taken-name text for an
                // existing one.
                Assert.Equal("true", user.Get("/filehandle/JsonCheckUserName.ashx?UserName=m01new"));
                Assert.Equal("已经存在该账号", user.Get("/filehandle/JsonCheckUserName.ashx?UserName=m01taken"));
            }
        }

        [Fact]
        public void M01_M02_TheOlderPagesSignUpAndInWithTheCheckCode()
        {
            using (var user = new Browser())
            {
                // Reading the older check image leaves no CheckCode cookie, so the code stays on
                // the server. JsonCheckVCode then accepts only that code and refuses a made-up
                // five-letter one.
                string code = user.ReadCheckCode("/admin/plugin/check_code.aspx");
                Assert.Null(user.Cookie("CheckCode"));
                Assert.Equal("验证码错误", user.Get("/filehandle/JsonCheckVCode.ashx?VCode=XXXXX"));
                Assert.Equal("true", user.Get("/filehandle/JsonCheckVCode.ashx?VCode=" + code));
                // come from a link on another site, the new member lands on the shop
                user.Cookies.Add(new System.Uri("http://127.0.0.1:" + TestStack.SitePort), new System.Net.Cookie("comeUrl", "http://other.example/"));
                // The older sign-up page takes only an email, and the email becomes the member's
                // name, as the greeting below shows. A comeUrl cookie pointing at another host
                // must not show up in the answer.
                Assert.DoesNotContain("other.example", user.Post("/filehandle/UserNew.aspx", "txtValidate_Code", code,
                    "txtEmail", "old01@example.com", "txtPassWord", "Secret123"));
                // Signs out first, so the LoginForm posts below start from a signed-out session.
                user.Get("/membercenter/UserLoginOut.aspx");
                // A wrong password gets the error message and does not sign in; only the next
                // post, with the right password, does.
                Assert.Contains("输入用户名或密码错误", user.Post("/filehandle/LoginForm.aspx", "txtLoginName", "old01@example.com", "txtLoginPassword", "Wrong123"));
                user.Post("/filehandle/LoginForm.aspx", "txtLoginName", "old01@example.com", "txtLoginPassword", "Secret123");
                Assert.Contains("您好，old01@example.com。", Welcome(user));
            }
        }

        [Fact]
        public void M02_SignOutThenAWrongCodeAndAWrongPasswordEachGetTheirMessageAndTheRightOnesSignIn()
        {
            using (var user = new Browser())
            {
                user.SignUpAndSignInAsMember("m02");
                user.Get("/membercenter/UserLoginOut.aspx");
                // After sign-out, the login info shows the sign-in link instead of the greeting.
                Assert.Contains("登录</a>", Welcome(user));
                // The check=1 ajax call reports {checked:'0'} while signed out and {checked:'1'}
                // once signed in.
                Assert.Equal("{checked:'0'}", user.Post("/filehandle/loginform.ashx", "ajax", "1", "check", "1"));

                // Passing "?" overrides the code. The helper still fetches the image first, so the
                // session holds a real code that "?" fails to match.
                Assert.Contains("验证码错误！", user.SignInAsMember("m02", Browser.MemberPassword, "?"));
                // The code is right this time, read from the image, so the refusal comes from the
                // password.
                Assert.Contains("输入用户名或密码错误！", user.SignInAsMember("m02", "Wrong123"));
                user.SignInAsMember("m02", Browser.MemberPassword);
                Assert.Contains("您好，m02。", Welcome(user));
                Assert.Equal("{checked:'1'}", user.Post("/filehandle/loginform.ashx", "ajax", "1", "check", "1"));
                // the sign-in saved the login count without touching the password: signing in again works
                user.Get("/membercenter/UserLoginOut.aspx");
                // Like the older image, the login image keeps its code in the session and sets no
                // loginCheckCode cookie.
                string code = user.ReadCheckCode("/filehandle/loginVerifyCodeImg.ashx");
                Assert.Null(user.Cookie("loginCheckCode"));
                // An ajax sign-in answers with text starting "{success:" instead of a page.
                Assert.StartsWith("{success:", user.Post("/filehandle/loginform.ashx", "ajax", "1", "txtLoginName", "m02",
                    "txtLoginPassword", Browser.MemberPassword, "txtValidateCode", code));
                // After sign-up, two refused attempts and two successful sign-ins through
                // loginform, LoginTimes reads 2.
                Assert.Equal(2, Convert.ToInt32(One("select LoginTimes from mx_memberaccount where UserId=@v", "m02")));
            }
        }

        [Fact]
        public void M03_AForgottenPasswordIsResetThroughTheLinkInTheMail_ForAMemberWhoseNameIsNotTheEmail()
        {
            // The email differs from the name, so the reset link's r parameter carries the name,
            // not the address.
            const string name = "m03", email = "m03@example.com";
            using (var owner = new Browser())
                owner.SignUpAndSignInAsMember(name);
            using (var user = new Browser())
            {
                // An address with no account is refused before any mail is sent.
                Assert.Contains("Email地址不存在！", user.Post("/membercenter/GetPwdStep1.aspx", "txtEmail", "nobody@example.com"));
                // With Optin=g, the check handler answers "true" for this registered address.
                Assert.Equal("true", user.Get("/filehandle/JsonCheckUserName.ashx?Optin=g&UserName=" + email));
                Assert.Contains("重设密码的链接已发送", user.Post("/membercenter/GetPwdStep1.aspx", "txtEmail", email));

                // MailTo returns the last mail sent to the address. The pattern picks the reset
                // link whose r is the member name and whose g is a token of hex digits and dashes.
                string link = Regex.Match(site.MailTo(email), @"http://\S+GetPwdStep3\.aspx\?r=" + name + @"&g=[0-9a-f-]+").Value;
                Assert.Contains("txtRePwd1", user.Get(link));
                // Keeps r but replaces the token with "x"; the page refuses the bad token.
                Assert.Contains("标识不正确!", user.Post(link.Substring(0, link.IndexOf("&g=")) + "&g=x", "txtRePwd1", "Fresh123", "txtRePwd2", "Fresh123"));
                // Mismatched new passwords are refused and leave the token usable for the next
                // post.
                Assert.Contains("输入密码不一致", user.Post(link, "txtRePwd1", "Fresh123", "txtRePwd2", "Fresh124"));
                Assert.Contains("密码修改成功!", user.Post(link, "txtRePwd1", "Fresh123", "txtRePwd2", "Fresh123"));
                // the link in the mail serves once
                Assert.Contains("标识不正确!", user.Post(link, "txtRePwd1", "Again123", "txtRePwd2", "Again123"));

                // Signing in with the new password proves the reset changed the stored one.
                user.SignInAsMember(name, "Fresh123");
                Assert.Contains("您好，" + name + "。", Welcome(user));
            }
        }

        [Fact]
        public void M04_TheMemberCentreShowsTheAccountAndRank()
        {
            using (var user = new Browser())
            {
                user.SignUpAndSignInAsMember("m04");
                // The member-centre home shows the account name and the rank of a newly signed-up
                // member.
                string home = user.Get("/membercenter/default.aspx");
                Assert.Contains("账号：m04", home);
                Assert.Contains("会员等级：普通会员", home);
                // With Option=getMemberName, the page answers with the bare member name.
                Assert.Equal("m04", user.Post("/membercenter/default.aspx", "Option", "getMemberName"));
                // the session's other values stay on the server, such as the code of the picture
                user.ReadCheckCode("/filehandle/loginVerifyCodeImg.ashx");
                // After the image put a login code in the session, asking for it by Option still
                // returns "" on the member centre and on the cart page.
                Assert.Equal("", user.Post("/membercenter/default.aspx", "Option", "getloginCheckCode"));
                Assert.Equal("", user.Post("/product/shoppingcart.aspx", "Option", "getloginCheckCode"));
            }
        }

        [Fact]
        public void M05_ProfileEmailAndPasswordAreSaved()
        {
            using (var user = new Browser())
            {
                user.SignUpAndSignInAsMember("m05");
                Assert.Contains("txtTrueName", user.Get("/membercenter/contactmodify_LE.aspx"));
                // Zip "1" is refused with the zip-code message. This post also leaves out ddlSex
                // and txtAddress.
                Assert.Contains("请填写正确的邮政编码！", user.Post("/filehandle/Edit_Info.ashx", "txtEmail", "m05@example.com", "txtTrueName", "Wang",
                    "txtBirthday", "1990-05-03", "ddlProvince", "a", "ddlCity", "b", "ddlBorough", "c", "txtZip", "1"));
                // A complete post with a six-digit zip saves; the next query confirms TrueName
                // reached the info row.
                Assert.Contains("更新成功！", user.Post("/filehandle/Edit_Info.ashx", "txtEmail", "m05@example.com", "txtTrueName", "Wang",
                    "txtBirthday", "1990-05-03", "ddlSex", "0", "ddlProvince", "北京", "ddlCity", "北京市", "ddlBorough", "东城区",
                    "txtAddress", "长安街1号", "txtZip", "100000"));
                Assert.Equal("Wang", One("select i.TrueName from mx_memberinfo i inner join mx_memberaccount a on a.UID=i.UID where a.UserId=@v", "m05"));

                // The email page's form posts to the op=update_email handler, which writes the
                // account row's Email.
                Assert.Contains("op=update_email", user.Get("/membercenter/contactEmail.aspx"));
                user.Post("/filehandle/Edit_Info.ashx?op=update_email", "txtEmail", "m05new@example.com");
                Assert.Equal("m05new@example.com", One("select Email from mx_memberaccount where UserId=@v", "m05"));

                Assert.Contains("op=update_pwd", user.Get("/membercenter/MemberChangePwd.aspx"));
                string changePwd = "/filehandle/Edit_Info.ashx?op=update_pwd";
                // The change-password checks run in this order: wrong old password, new passwords
                // that differ, new password "abc". Each is refused, so the old password still
                // holds for the next posts.
                Assert.Contains("旧密码错误！", user.Post(changePwd, "txtPwd", "Wrong123", "txtRePwd1", "Newpass1", "txtRePwd2", "Newpass1"));
                Assert.Contains("两次密码不一样！", user.Post(changePwd, "txtPwd", Browser.MemberPassword, "txtRePwd1", "Newpass1", "txtRePwd2", "Newpass2"));
                Assert.Contains("新密码错误！", user.Post(changePwd, "txtPwd", Browser.MemberPassword, "txtRePwd1", "abc", "txtRePwd2", "abc"));
                // Only the last post changes the password; signing out and in with Newpass1 proves
                // it.
                Assert.Contains("密码修改成功！", user.Post(changePwd, "txtPwd", Browser.MemberPassword, "txtRePwd1", "Newpass1", "txtRePwd2", "Newpass1"));
                user.Get("/membercenter/UserLoginOut.aspx");
                user.SignInAsMember("m05", "Newpass1");
                Assert.Contains("您好，m05。", Welcome(user));
            }
        }

        [Fact]
        public void M06_AnAddressIsAddedAndDeletedOnlyByItsOwner()
        {
            using (var user = new Browser())
            using (var other = new Browser())
            {
                user.SignUpAndSignInAsMember("m06");
                other.SignUpAndSignInAsMember("m06other");
                // The region fields take ids. Later tests show that 1,4,7 display as 北京-北京市-东城区.
                Assert.Contains("添加成功！", user.Post("/membercenter/memberDeliveryInfo.aspx", "txtUserName", "张三", "ddlProvince", "1",
                    "ddlCity", "4", "ddlBorough", "7", "txtAddress", "长安街1号", "txtZip", "100000", "txtMobile", "13800000000"));
                Assert.Contains("长安街1号", user.Get("/membercenter/memberDeliveryInfo.aspx"));
                // max(ID) picks this member's newest address, the one just added.
                string id = One("select max(ID) from mx_receaddress where UserId=@v", "m06");

                // Another member's delete answers "" and leaves the row. The owner's delete then
                // answers "ok", and the count of 0 shows the row is gone.
                Assert.Equal("", other.Post("/membercenter/memberDeliveryInfo.aspx", "Option", "del", "id", id));
                Assert.Equal("ok", user.Post("/membercenter/memberDeliveryInfo.aspx", "Option", "del", "id", id));
                Assert.Equal(0, Convert.ToInt32(One("select count(*) from mx_receaddress where UserId=@v", "m06")));
            }
        }

        [Fact]
        public void M07_AnOrderWaitingForPaymentIsShownAndCancelledOnlyByItsMemberAndAShippedOneIsSignedFor()
        {
            using (var user = new Browser())
            using (var other = new Browser())
            {
                user.SignUpAndSignInAsMember("m07");
                other.SignUpAndSignInAsMember("m07other");
                // checkout has tests of its own: the order row is written here as checkout would leave it
                Execute("insert into mx_orders(OrderId,UserId,OrderStatus,PaymentStatus,PaymentType,TotalPrice,FactPrice,ConsigneeName,ConsigneeProvince,ConsigneeAddress) " +
                    "values ('MX-M07',@v,0,0,'2',59,69,'张<b>三</b>','1,4,7','长安街1号')", "m07");
                // Pages take the table's Id in q_orderId, not the OrderId text.
                string id = One("select Id from mx_orders where UserId=@v", "m07");
                // a line of 轻便跑步鞋, which gives 20 points, as checkout writes it
                Execute("insert into mx_orderproduct(OrderId,ProId,ProName,ProPrice,ProNum,ParvalueAndInte) values(@v,3,'轻便跑步鞋',199,1,'-20')", id);

                string list = user.Get("/membercenter/ordserquery.aspx");
                Assert.Contains("MX-M07", list);
                Assert.Contains("等待付款", list);
                string detail = user.Get("/membercenter/OrderDetail.aspx?q_orderId=" + id);
                Assert.Contains("订单 MX-M07", detail);
                // The other member opening the same Id does not get this order's header.
                Assert.DoesNotContain("订单 MX-M07", other.Get("/membercenter/OrderDetail.aspx?q_orderId=" + id));
                Assert.Contains("北京-北京市-东城区", detail);
                // the consignee's name is shown as text (Mono's encoder also writes the Chinese as numeric entities)
                Assert.Contains("&lt;b&gt;", detail);
                Assert.DoesNotContain("<b>三</b>", detail);
                Assert.Contains("付款状态：未付款", detail);
                Assert.Contains("<td>￥199.00+-20积分</td><td>1</td>", detail);
                using (var admin = Browser.SignedInAdmin())
                    Assert.Contains("<td>￥199.00+-20积分</td><td>1</td>", admin.Get("/admin/order/order_order_TelSend.aspx?OrderId=" + id));

                // Cancelling is refused for another member, and also for the owner once the order
                // is already cancelled. The one success sets OrderStatus to 5, which the list
                // shows as 无效.
                Assert.Equal("err", other.Post("/membercenter/ordserquery.aspx", "Option", "cancel", "id", id));
                Assert.Equal("ok", user.Post("/membercenter/ordserquery.aspx", "Option", "cancel", "id", id));
                Assert.Equal("err", user.Post("/membercenter/ordserquery.aspx", "Option", "cancel", "id", id));
                Assert.Equal(5, Convert.ToInt32(One("select OrderStatus from mx_orders where UserId=@v", "m07")));
                Assert.Contains("无效", user.Get("/membercenter/ordserquery.aspx"));

                // paid and shipped, as order_consignment leaves it: the member signs for it on its detail
                Execute("insert into mx_orders(OrderId,UserId,OrderStatus,PaymentStatus,OgisticsStatus,ConsigneeProvince) values ('MX-M07S',@v,1,1,2,'1,4,7')", "m07");
                // Looked up by OrderId, because m07 now has two orders.
                string shipped = One("select Id from mx_orders where OrderId=@v", "MX-M07S");
                string paid = user.Get("/membercenter/OrderDetail.aspx?q_orderId=" + shipped);
                Assert.Contains("onclick=\"ConfirmOrder(" + shipped + ")\">我要签收</a>", paid);
                Assert.Contains("付款状态：付款", paid);
                // Confirming follows the same owner rule as cancelling. After the owner's "ok",
                // the detail shows the logistics status as signed for.
                Assert.Equal("err", other.Post("/membercenter/OrderDetail.aspx", "Option", "confirm", "id", shipped));
                Assert.Equal("ok", user.Post("/membercenter/OrderDetail.aspx", "Option", "confirm", "id", shipped));
                Assert.Contains("物流状态：已签收", user.Get("/membercenter/OrderDetail.aspx?q_orderId=" + shipped));
            }
        }

        [Fact]
        public void M08_AFavouriteIsAddedOnceListedAndDeleted()
        {
            using (var user = new Browser())
            {
                user.SignUpAndSignInAsMember("m08");
                Assert.Contains("AddFavourite(1)", user.Get("/product/product_content.aspx?q_proId=1"));
                // Adding the same product twice answers "ok" both times. After one delete, the
                // list shows its empty message, so the two adds left a single favourite.
                Assert.Equal("ok", user.Post("/membercenter/Favourite.aspx", "AddCart", "1"));
                Assert.Equal("ok", user.Post("/membercenter/Favourite.aspx", "AddCart", "1"));
                string list = user.Get("/membercenter/Favourite.aspx");
                Assert.Contains("q_proId=1", list);
                // The delete id is taken from the list's Del(id, this) call.
                Assert.Equal("ok", user.Post("/membercenter/Favourite.aspx", "Option", "del", "id", Regex.Match(list, "Del\\((\\d+), this\\)").Groups[1].Value));
                Assert.Contains("没有相关记录", user.Get("/membercenter/Favourite.aspx"));
            }
        }

        [Fact]
        public void M09_ThePointsPageShowsThePointOfEachSignIn()
        {
            using (var user = new Browser())
            {
                user.SignUpAndSignInAsMember("m09");
                // One sign-in after sign-up. The full-width space after "1" keeps the match from
                // also accepting 10 or 12 points.
                user.SignInAsMember("m09", Browser.MemberPassword);
                Assert.Contains("积分：1　", user.Get("/membercenter/memberARQuery_LE.aspx"));
            }
        }

        [Fact]
        public void M10_AComplaintIsStoredAndAnEmptyOrTooLongOneIsRefused()
        {
            using (var user = new Browser())
            {
                user.SignUpAndSignInAsMember("m10");
                Assert.Contains("name=\"complaint\"", user.Get("/membercenter/MemberComplaint.aspx"));
                // The complaint text is stored unchanged in mx_message.Content under the member's
                // UserId.
                Assert.Contains("提交成功", user.Post("/membercenter/MemberComplaint.aspx", "complaint", "送货太慢了，希望改进。"));
                Assert.Equal("送货太慢了，希望改进。", One("select Content from mx_message where UserId=@v", "m10"));
                // Both an empty complaint and one of 2000 characters are refused. The final count
                // of 1 shows neither was stored.
                Assert.Contains("提交失败", user.Post("/membercenter/MemberComplaint.aspx", "complaint", ""));
                Assert.Contains("提交失败", user.Post("/membercenter/MemberComplaint.aspx", "complaint", new string('长', 2000)));
                Assert.Equal(1, Convert.ToInt32(One("select count(*) from mx_message where UserId=@v", "m10")));
            }
        }

        [Fact]
        public void S03_TheForumLinkSignsAMemberInOnlyOnceTheForumIsOpened_ThenSignUpAndTheHomePageGoThroughTheForum()
        {
            // Creates member s03 in the shop only, with the forum still closed.
            using (var owner = new Browser())
                owner.SignUpAndSignInAsMember("s03");
            using (var user = new Browser())
            {
                // With the forum closed, the forum login handler answers "" and does not sign
                // anyone in.
                Assert.Equal("", user.Get("/filehandle/Forum.DNT.ashx?action=login&user_name=s03"));
                Assert.Contains("登录</a>", Welcome(user));
            }
            // The finally block ticks ckbCloseBBS again, so the forum is closed for later tests
            // even if an assertion fails.
            using (var admin = Browser.SignedInAdmin())
                try
                {
                    // Points the forum path at /Forum.DNT/ on the site's own port and posts
                    // ckbCloseBBS empty, which opens the forum.
                    Assert.Contains("操作成功", admin.PostBack("/admin/systeminfo/site_setting.aspx", "btnSubmit",
                        "txtBbsPath", "http://127.0.0.1:" + TestStack.SitePort + "/Forum.DNT/", "ckbCloseBBS", ""));
                    // the forum's notice counts only signed with the secret the shop was registered with
                    using (var user = new Browser())
                    {
                        // The same notice without a signature is ignored.
                        user.Get("/filehandle/Forum.DNT.ashx?action=login&user_name=s03");
                        Assert.DoesNotContain("您好，s03。", Welcome(user));
                        // The signature is computed over the same two pairs the query string
                        // carries, with the secret read from the forum's api.config in the run
                        // folder.
                        var notice = new System.Collections.Generic.Dictionary<string, string> { { "action", "login" }, { "user_name", "s03" } };
                        var api = new System.Xml.XmlDocument();
                        api.Load(site.SitePath("Forum.DNT/config/api.config"));
                        string secret = api.SelectSingleNode("//Secret").InnerText;
                        user.Get("/filehandle/Forum.DNT.ashx?action=login&user_name=s03&sig=" + DEncryptHelper.GetSignature(notice, secret, true));
                        Assert.Contains("您好，s03。", Welcome(user));
                    }
                    // sign-up registers the member with the forum first; the home page lists the forum's boards and topics
                    using (var user = new Browser())
                    {
                        // With the forum open, sign-up still ends signed in to the shop.
                        user.SignUpAndSignInAsMember("s03forum");
                        Assert.Contains("您好，s03forum。", Welcome(user));
                    }
                    // Opens the catalog dnt on the site's database server to check the forum's
                    // tables directly.
                    using (var forum = new SqlConnection(new SqlConnectionStringBuilder(SQLServerHelper.Connection.ConnectionString) { InitialCatalog = "dnt" }.ConnectionString))
                    {
                        forum.Open();
                        // Exactly one forum user row shows that sign-up registered the member with
                        // the forum.
                        Assert.Equal(1, Convert.ToInt32(new SqlCommand("select count(*) from dnt_users where username='s03forum'", forum).ExecuteScalar()));
                        // scope_identity() gives the new board's id, so the topic is filed under
                        // that board.
                        new SqlCommand("insert into dnt_forums(name) values (N'S03版块'); insert into dnt_topics(fid,title,poster) values (scope_identity(),N'S03主题','s03forum')", forum).ExecuteNonQuery();
                    }
                    using (var user = new Browser())
                    {
                        // A signed-out home page lists the board and topic just written.
                        string home = user.Get("/");
                        Assert.Contains("S03版块", home);
                        Assert.Contains("S03主题", home);
                    }
                }
                finally { admin.PostBack("/admin/systeminfo/site_setting.aspx", "btnSubmit", "ckbCloseBBS", "on"); }
        }

        [Fact]
        public void AMemberPageOpenedSignedOutSendsTheVisitorToSignIn()
        {
            using (var user = new Browser())
            {
                // A signed-out visit to a member page returns script that sends the parent frame
                // to the sign-in page, which carries the sign-in form.
                Assert.Contains("parent.location.href='/membercenter/UserLogin.aspx'", user.Get("/membercenter/ordserquery.aspx"));
                Assert.Contains("filehandle/loginform.ashx", user.Get("/membercenter/UserLogin.aspx"));
            }
        }
    }
}
