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
                Assert.Contains("欢迎您，" + SiteFixture.AdminName, home);
                Assert.Contains("/admin/welcome.aspx", home);
                Assert.Equal(logged + 1, LogCount("登陆成功!"));

                Assert.Contains("txtUserLoginName", user.Get("/admin/index.aspx?act=logout"));
                Assert.Contains("txtUserLoginName", user.Get("/admin/"));
            }
        }

        [Fact]
        public void WelcomeShowsTheCounts()
        {
            using (var user = Browser.SignedInAdmin())
            {
                string page = user.Get("/admin/welcome.aspx");
                Assert.Contains("<span id=\"Label1\">" + SQLServerHelper.GetSingle("select count(*) from mx_product") + "</span>", page);
                Assert.Contains("<span id=\"Label5\">" + SQLServerHelper.GetSingle("select count(*) from mx_memberaccount") + "</span>", page);
            }
        }

        [Fact]
        public void ErrorAndRightPagesShowTheirKey()
        {
            using (var user = new Browser())
            {
                Assert.Contains("<p>没有权限</p>", user.Get("/admin/member/right.aspx?Key=" + Uri.EscapeDataString("没有权限")));
                Assert.Contains("<p>&lt;b&gt;</p>", user.Get("/admin/member/error.aspx?Key=%3Cb%3E"));
            }
        }
    }
}
