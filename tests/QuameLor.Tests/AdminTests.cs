/*
 * Checks the admin sign-in and a few plain admin pages through browser sessions. A good sign-in
 * lands on the home frame and writes one login log row. Each refused sign-in shows its own
 * message, and signed-out requests end at the sign-in form. The welcome, error and right pages
 * show the data they are given, and the login log is counted before and after attempts to tie each
 * attempt to one row.
 */
using System;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        readonly SiteFixture site;
        public AdminTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Counts login log rows carrying the given note, so a test can compare before and after an
        /// attempt; the note goes in as a parameter.
        /// </summary>
        static int LogCount(string note)
        {
            return Convert.ToInt32(One("select count(*) from mx_adminloginlog where OperateNote=@v", note));
        }

        [Fact]
        public void AdminSignsInWithTheImagesCodeSeesTheHomeAndSignsOut()
        {
            using (var user = new Browser())
            {
                int logged = LogCount("登陆成功!");
                string home = user.SignInAsAdmin();
                // After a good sign-in the CheckCode cookie is no longer held.
                Assert.Null(user.Cookie("CheckCode"));
                Assert.Contains("欢迎您，" + SiteFixture.AdminName, home);
                Assert.Contains("/admin/welcome.aspx", home);
                // One successful sign-in adds exactly one row with the success note.
                Assert.Equal(logged + 1, LogCount("登陆成功!"));

                // act=logout shows the sign-in form, and a later GET of /admin/ shows it too, so
                // the session is gone.
                Assert.Contains("txtUserLoginName", user.Get("/admin/index.aspx?act=logout"));
                Assert.Contains("txtUserLoginName", user.Get("/admin/"));
            }
        }

        [Fact]
        public void ASignedOutGetOfAnAdminPageEndsAtTheSignInWithoutItsData()
        {
            using (var user = new Browser())
            {
                // A signed-out GET of the product list shows the sign-in field and none of the
                // product names.
                string page = user.Get("/admin/product/product_list.aspx");
                Assert.Contains("txtUserLoginName", page);
                Assert.DoesNotContain("纯棉圆领T恤", page);
            }
            // an edit page left open after signing out saves nothing
            using (var user = Browser.SignedInAdmin())
            {
                string page = user.Get("/admin/shop/shopcategory_edite.aspx");
                user.Get("/admin/index.aspx?act=logout");
                // Submit posts the form of a page fetched while signed in; after logout the save
                // lands on the sign-in form, and no row with that name exists.
                Assert.Contains("txtUserLoginName", user.Submit("/admin/shop/shopcategory_edite.aspx", page, "lbtnSave", null, "txtName", "退出后的店铺", "txtSort", "1"));
                Assert.Equal("0", One("select count(*) from mx_shopcategory where name=@v", "退出后的店铺"));
            }
        }

        [Fact]
        public void EachRefusedSignInGetsItsOwnMessage()
        {
            // The frozen account copies the admin's password column and dates with state 0, so the
            // right password meets the frozen check; finally deletes it.
            Execute("insert into mx_administrators(name,password,state,managebegintime,manageendtime) " +
                "select 'frozen',password,0,managebegintime,manageendtime from mx_administrators where name=@v", SiteFixture.AdminName);
            try
            {
                using (var user = new Browser())
                {
                    // A wrong password is logged under its own note, one row per try.
                    int logged = LogCount("密码错误!");
                    Assert.Contains("温馨提示:密码错误!", user.SignInAsAdmin(SiteFixture.AdminName, "wrong"));
                    Assert.Equal(logged + 1, LogCount("密码错误!"));
                    Assert.Contains("温馨提示:用户名错误!", user.SignInAsAdmin("nobody", SiteFixture.AdminPassword));
                    // Passing ? as the code gives a wrong captcha while name and password are
                    // right.
                    Assert.Contains("温馨提示:验证码错误", user.SignInAsAdmin(SiteFixture.AdminName, SiteFixture.AdminPassword, "?"));
                    // a code serves one try: sent again without a new picture, the right password does not sign in
                    string code = user.ReadCheckCode("/admin/plugin/check_code.aspx");
                    // The code from one picture is used for two posts; the second, with the right
                    // password, still shows no logout link, so it is not signed in.
                    Assert.Contains("温馨提示:密码错误!", user.Post("/admin/index.aspx", "txtUserLoginName", SiteFixture.AdminName, "txtUserLoginPwd", "wrong", "txtCheckCode", code));
                    Assert.DoesNotContain("act=logout", user.Post("/admin/index.aspx", "txtUserLoginName", SiteFixture.AdminName, "txtUserLoginPwd", SiteFixture.AdminPassword, "txtCheckCode", code));
                    Assert.Contains("温馨提示:您输入的账户已被冻结!", user.SignInAsAdmin("frozen", SiteFixture.AdminPassword));
                    // None of the refused attempts leaves a session.
                    Assert.DoesNotContain("act=logout", user.Get("/admin/"));
                }
            }
            finally { SQLServerHelper.ExecuteSql("delete from mx_administrators where name='frozen'"); }
        }

        [Fact]
        public void WelcomeShowsTheCounts()
        {
            using (var user = Browser.SignedInAdmin())
            {
                string page = user.Get("/admin/welcome.aspx");
                // The labels are compared with live counts from the same database: products in
                // Label1, member accounts in Label5.
                Assert.Contains("<span id=\"Label1\">" + SQLServerHelper.GetSingle("select count(*) from mx_product") + "</span>", page);
                Assert.Contains("<span id=\"Label5\">" + SQLServerHelper.GetSingle("select count(*) from mx_memberaccount") + "</span>", page);
            }
        }

        [Fact]
        public void ErrorAndRightPagesShowTheirKey()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // The right page shows the Key text as given; on the error page the escaped <b>
                // comes back as encoded text, not markup.
                Assert.Contains("<p>没有权限</p>", user.Get("/admin/member/right.aspx?Key=" + Uri.EscapeDataString("没有权限")));
                Assert.Contains("<p>&lt;b&gt;</p>", user.Get("/admin/member/error.aspx?Key=%3Cb%3E"));
            }
        }
    }
}
