using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace QuameLor.Tests
{
    /// <summary>
    /// The running site (stand-in, SMTP sink, FastCGI host, nginx) in a run folder of its own, installed once
    /// through the installer the way a new user does it, with the demo data.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public const string AdminName = "admin", AdminPassword = "admin888";
        public readonly string RunDir;
        public string InstallPage;

        public SiteFixture()
        {
            RunDir = TestStack.NewRunFolder("site");
            TestStack.Site(RunDir);
            try { Install(); }
            catch { Dispose(); throw; }
        }

        void Install()
        {
            using (var user = new Browser())
            {
                user.Get("/install/index.aspx");
                user.Post("/install/index.aspx", "step", "1");
                InstallPage = user.Post("/install/index.aspx", "step", "3", "server", "127.0.0.1," + TestStack.SqlPort,
                    "dbname", "quamelor", "uid", "sa", "pwd", "quamelor", "tbl", "mx_", "site", "", "name", AdminName,
                    "pass", AdminPassword, "encoding", "utf-8", "installData", "true");
            }
        }

        public string SitePath(string relative) { return Path.Combine(RunDir, "site", relative); }

        public void Dispose() { TestStack.Site(RunDir, true); }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>A user's browser: keeps cookies, follows redirects, reads pages as UTF-8 text.</summary>
    public class Browser : IDisposable
    {
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient client;

        public Browser()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true })
            { BaseAddress = new Uri("http://127.0.0.1:" + TestStack.SitePort), Timeout = TimeSpan.FromSeconds(120) };
        }

        public HttpResponseMessage Send(HttpMethod method, string path, HttpContent content = null)
        {
            return client.SendAsync(new HttpRequestMessage(method, path) { Content = content }).Result;
        }

        public string Get(string path) { return Read(Send(HttpMethod.Get, path)); }

        /// <summary>Posts form fields given as name, value, name, value, ...</summary>
        public string Post(string path, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return Read(Send(HttpMethod.Post, path, new FormUrlEncodedContent(pairs)));
        }

        public string Cookie(string name)
        {
            Cookie c = Cookies.GetCookies(client.BaseAddress)[name];
            return c == null ? null : c.Value;
        }

        /// <summary>Signs in at /admin/ as the installed admin with the code the image sets in the CheckCode cookie; returns the admin home.</summary>
        public string SignInAsAdmin()
        {
            Send(HttpMethod.Get, "/admin/plugin/check_code.aspx");
            string home = Post("/admin/index.aspx", "txtUserLoginName", SiteFixture.AdminName,
                "txtUserLoginPwd", SiteFixture.AdminPassword, "txtCheckCode", Cookie("CheckCode"));
            Assert.Contains("index.aspx?act=logout", home);
            return home;
        }

        public const string MemberPassword = "Member123";

        /// <summary>Signs up on the sign-in page as a new member (e-mail: the name if it is one, else name@example.com;
        /// password MemberPassword) with the code the image sets, which also signs the member in.</summary>
        public void SignUpAndSignInAsMember(string name)
        {
            Get("/membercenter/UserLogin.aspx");
            Send(HttpMethod.Get, "/filehandle/loginVerifyCodeImg.ashx");
            Assert.Contains("注册成功！", Post("/filehandle/userregform.ashx", "txtName", name,
                "txtEmail", name.Contains("@") ? name : name + "@example.com", "txtPassword", MemberPassword,
                "txtValidateCode", Cookie("registerCheckCode")));
        }

        /// <summary>Posts the sign-in form with the code the image sets (or the given one); returns the answer.</summary>
        public string SignInAsMember(string name, string password, string code = null)
        {
            Send(HttpMethod.Get, "/filehandle/loginVerifyCodeImg.ashx");
            return Post("/filehandle/loginform.ashx", "txtLoginName", name, "txtLoginPassword", password,
                "txtValidateCode", code ?? Cookie("loginCheckCode"));
        }

        static string Read(HttpResponseMessage response)
        {
            return Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result);
        }

        public void Dispose() { client.Dispose(); }
    }
}
