using System.IO;
using QuameLor.Common.DataBase;
using Xunit;

namespace QuameLor.Tests
{
    [Collection("site")]
    public class InstallTests
    {
        readonly SiteFixture site;
        public InstallTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void InstallCreatesTheAdminAndTheLockAndThenSaysInstalled()
        {
            Assert.True(File.Exists(site.SitePath("data/install.lock")), site.InstallPage);
            Assert.Contains("127.0.0.1," + TestStack.SqlPort, File.ReadAllText(site.SitePath("Web.config")));
            Assert.Equal(SiteFixture.AdminName, SQLServerHelper.GetSingle("select top 1 name from mx_administrators").ToString());
            Assert.NotEqual(SiteFixture.AdminPassword, SQLServerHelper.GetSingle("select top 1 password from mx_administrators").ToString());

            using (var user = new Browser())
                Assert.Contains("商城已经安装完成", user.Get("/install/"));
        }

        [Fact]
        public void AnEmptyConnectionFieldShowsTheInstallersMessage()
        {
            using (var user = new Browser())
            {
                string page = user.Post("/install/index.aspx?shopmxreinstall=1", "step", "3", "server", "", "dbname", "quamelor",
                    "uid", "sa", "pwd", "quamelor", "name", "x", "pass", "y");
                Assert.Contains("当前数据库链接的参数填写不完整。", page);
            }
        }

        [Fact]
        public void TheRequestFilterAnswersAnSqlWordWithItsAlert()
        {
            using (var user = new Browser())
                Assert.Contains("请输入安全字符,谢谢！", user.Get("/install/index.aspx?q=declare"));
        }
    }
}
