/*
 * Checks the site left by the shared fixture's install run: the install lock, the connection
 * string and the admin row. It also covers the installer's refusal once locked, its message for an
 * empty server field, the member sign-in cookie, and the request filter's answer to SQL words.
 * Browser sessions talk to the running site, while SQLServerHelper reads its database directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using QuameLor.Common.Common;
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
            // If the lock is missing, the install page's text becomes the failure message.
            Assert.True(File.Exists(site.SitePath("data/install.lock")), site.InstallPage);
            Assert.Contains("127.0.0.1," + TestStack.SqlPort, File.ReadAllText(site.SitePath("Web.config")));
            Assert.Equal(SiteFixture.AdminName, SQLServerHelper.GetSingle("select top 1 name from mx_administrators").ToString());
            // The stored admin password must differ from the one typed at install.
            Assert.NotEqual(SiteFixture.AdminPassword, SQLServerHelper.GetSingle("select top 1 password from mx_administrators").ToString());

            using (var user = new Browser())
                Assert.Contains("商城已经安装完成", user.Get("/install/"));
        }

        [Fact]
        public void AnEmptyConnectionFieldShowsTheInstallersMessage()
        {
            // db-backup.sql is read first so its content can be put back afterwards.
            string lockFile = site.SitePath("data/install.lock"), backup = File.ReadAllText(site.SitePath("data/db-backup.sql"));
            using (var user = new Browser())
            {
                Func<string> post = () => user.Post("/install/index.aspx?shopmxreinstall=1", "step", "3", "server", "", "dbname", "quamelor",
                    "uid", "sa", "pwd", "quamelor", "name", "x", "pass", "y");
                // installed: the lock keeps the installer from running again
                Assert.Contains("商城已经安装完成", post());
                // With the lock moved aside, the installer runs step 3 and must reject the empty
                // server field; the finally block restores the lock and the backup file even when
                // the assertion fails.
                File.Move(lockFile, lockFile + ".away");
                try { Assert.Contains("当前数据库链接的参数填写不完整。", post()); }
                finally { File.Move(lockFile + ".away", lockFile); File.WriteAllText(site.SitePath("data/db-backup.sql"), backup); }
            }
        }

        [Fact]
        public void AMembersCookieSignsTheMemberInOnALaterVisit()
        {
            string name, value;
            using (var member = new Browser())
            {
                member.SignUpAndSignInAsMember("cookie01");
                // The check code from the handler is sent with the sign-in post.
                string code = member.ReadCheckCode("/filehandle/loginVerifyCodeImg.ashx");
                HttpResponseMessage signIn = member.Send(HttpMethod.Post, "/filehandle/loginform.ashx", new FormUrlEncodedContent(new[] {
                    Field("ajax", "1"), Field("txtLoginName", "cookie01"), Field("txtLoginPassword", Browser.MemberPassword),
                    Field("txtValidateCode", code) }));
                // the site writes the cookie (named by its key, new at each start) with its host and port as the domain,
                // which a client keeps only by hand
                string[] cookie = signIn.Headers.GetValues("Set-Cookie").First(c => c.IndexOf("expires=", StringComparison.OrdinalIgnoreCase) > 0).Split(';')[0].Split('=');
                name = cookie[0];
                value = cookie[1];
                // The cookie's name must not be the fixed-key encryption of quamelor-member.
                Assert.NotEqual(DEncryptHelper.Encrypt("quamelor-member", "MEMBER_COOKIE_KEY"), name);
            }
            using (var later = new Browser())
            {
                // A fresh session without the cookie must not show the member's account.
                Assert.DoesNotContain("账号：cookie01", later.Get("/membercenter/default.aspx"));
                later.Cookies.Add(new System.Uri("http://127.0.0.1:" + TestStack.SitePort), new Cookie(name, value));
                Assert.Contains("账号：cookie01", later.Get("/membercenter/default.aspx"));
            }
        }

        /// <summary>
        /// Builds one form field for FormUrlEncodedContent.
        /// </summary>
        static System.Collections.Generic.KeyValuePair<string, string> Field(string key, string value)
        {
            return new System.Collections.Generic.KeyValuePair<string, string>(key, value);
        }

        [Fact]
        public void TheRequestFilterAnswersAnSqlWordWithItsAlert()
        {
            using (var user = new Browser())
            {
                // "declare" alone in the query string triggers the alert.
                Assert.Contains("请输入安全字符,谢谢！", user.Get("/install/index.aspx?q=declare"));
                // a word that only ends in one of them passes
                Assert.DoesNotContain("请输入安全字符,谢谢！", user.Get("/install/index.aspx?q=" + Uri.EscapeDataString("color red")));
                // the admin pages' pass field passes only a signed-in admin
                Assert.Contains("请输入安全字符,谢谢！", user.Get("/install/index.aspx?q=declare&shoppassed=1"));
            }
        }
    }
}
