using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using QuameLor.Common.DataBase;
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

        /// <summary>The body of the last mail the sink got for the address, decoded if it is sent as base64.</summary>
        public string MailTo(string address)
        {
            string file = Directory.GetFiles(Path.Combine(RunDir, "mail"), "*.eml").OrderBy(f => f)
                .Last(f => File.ReadAllText(f).Contains("To: " + address));
            string text = File.ReadAllText(file);
            int body = text.IndexOf("\r\n\r\n") >= 0 ? text.IndexOf("\r\n\r\n") : text.IndexOf("\n\n");
            return text.Contains("Content-Transfer-Encoding: base64")
                ? Encoding.UTF8.GetString(Convert.FromBase64String(text.Substring(body).Trim())) : text;
        }

        public void Dispose() { TestStack.Site(RunDir, true); }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>What the cart and checkout forms post.</summary>
    public static class Checkout
    {
        /// <summary>A cart line as the product page posts it: image+name+colour+size+price+type+id+gift+points+quantity.</summary>
        public static string Line(int id, string name, string size, int price, int quantity, int points = 0)
        {
            return "/p.jpg+" + name + "+白色+" + size + "+" + price + "+0+" + id + "+0+" + points + "+" + quantity + "|";
        }

        /// <summary>The cart line that the product page's form posts (AddToCart in the front script): the page's productinfo
        /// with the size and quantity chosen.</summary>
        public static string FromPage(Browser user, int id, string size, int quantity)
        {
            Match m = Regex.Match(user.Get("/product/product_content.aspx?q_proId=" + id), "name=\"productinfo\" value=\"([^\"]*)\"");
            Assert.True(m.Success, "the product page has no add-to-cart form");
            string[] info = WebUtility.HtmlDecode(m.Groups[1].Value).Split('+');
            info[3] = size;
            info[9] = quantity.ToString();
            return string.Join("+", info) + "|";
        }

        /// <summary>The consignee's fields with the given zip code, then the other name/value pairs given.</summary>
        public static string[] Address(string zip, params string[] more)
        {
            return new[] { "txtUserName", "张三", "ddlProvince", "1", "ddlCity", "4", "ddlBorough", "7", "txtAddress", "长安街1号",
                "txtZip", zip, "txtPhone", "010-12345678" }.Concat(more).ToArray();
        }

        /// <summary>The order number the order-complete page shows.</summary>
        public static string OrderId(string page)
        {
            Match m = Regex.Match(page, "id=\"orderid\">(\\w+)<");
            Assert.True(m.Success, page);
            return m.Groups[1].Value;
        }
    }

    /// <summary>The tests' own reads and writes in the site's database; a value given goes in as @v.</summary>
    public static class Database
    {
        /// <summary>The first column of the first row as text ("" if none).</summary>
        public static string One(string sql) { return Convert.ToString(SQLServerHelper.GetSingle(sql)); }

        public static string One(string sql, object value) { return Convert.ToString(SQLServerHelper.GetSingle(sql, new SqlParameter("@v", value))); }

        /// <summary>Runs an insert; returns the new row's id.</summary>
        public static string Insert(string sql) { return One(sql + " select scope_identity()"); }

        public static void Execute(string sql, object value) { SQLServerHelper.ExecuteSql(sql, new SqlParameter("@v", value)); }

        /// <summary>The first row, or null.</summary>
        public static DataRow FirstRow(string sql, object value)
        {
            DataTable t = SQLServerHelper.Query(sql, new SqlParameter("@v", value)).Tables[0];
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        /// <summary>The first row's values joined with "|", or null.</summary>
        public static string Row(string sql, object value)
        {
            DataRow row = FirstRow(sql, value);
            return row == null ? null : string.Join("|", row.ItemArray);
        }
    }

    /// <summary>A user's browser: keeps cookies, follows redirects, reads pages as UTF-8 text.</summary>
    public class Browser : IDisposable
    {
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient client;
        // a 1×1 PNG; the upload code checks the file name's extension only, GDI+ reads the content
        static readonly byte[] Image = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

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

        /// <summary>Gets the check image at path (its code is kept in the session) and reads it as a person does: each of
        /// its five places is matched against the letters it can hold, drawn as ImagesHelper draws them.</summary>
        public string ReadCheckCode(string path)
        {
            using (var image = new Bitmap(new MemoryStream(Send(HttpMethod.Get, path).Content.ReadAsByteArrayAsync().Result)))
            {
                var code = new StringBuilder();
                for (int place = 0; place < 5; place++)
                {
                    bool[,] seen = Ink(image, 5 + place * 14);
                    code.Append(Glyphs[place].OrderBy(g => Enumerable.Range(0, 14 * 24).Count(p => g.Value[p % 14, p / 14] != seen[p % 14, p / 14])).First().Key);
                }
                return code.ToString();
            }
        }

        // each place's letters, drawn at each height the image may use
        static readonly List<KeyValuePair<char, bool[,]>>[] Glyphs = Enumerable.Range(0, 5).Select(place =>
            "23456789ABCDEFGHJKLMNPQRSTUVWXYZ".SelectMany(c => Enumerable.Range(1, 5).Select(y =>
            {
                using (var image = new Bitmap(80, 24))
                using (var g = Graphics.FromImage(image))
                using (var font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.White);
                    g.DrawString(c.ToString(), font, Brushes.DarkBlue, 5 + place * 14, y);
                    return new KeyValuePair<char, bool[,]>(c, Ink(image, 5 + place * 14));
                }
            })).ToList()).ToArray();

        // the blue of the letters in the 14 columns from x (the grey lines and frame are not blue)
        static bool[,] Ink(Bitmap image, int x)
        {
            var ink = new bool[14, 24];
            for (int dx = 0; dx < 14 && x + dx < image.Width; dx++)
                for (int y = 0; y < 24; y++)
                {
                    Color p = image.GetPixel(x + dx, y);
                    ink[dx, y] = p.B - p.R > 60;
                }
            return ink;
        }

        /// <summary>Posts the sign-in form at /admin/ with the code read from its image (or the given one); returns the answer.</summary>
        public string SignInAsAdmin(string name, string password, string code = null)
        {
            string read = ReadCheckCode("/admin/plugin/check_code.aspx");
            return Post("/admin/index.aspx", "txtUserLoginName", name, "txtUserLoginPwd", password, "txtCheckCode", code ?? read);
        }

        /// <summary>Signs in at /admin/ as the installed admin; returns the admin home.</summary>
        public string SignInAsAdmin()
        {
            string home = SignInAsAdmin(SiteFixture.AdminName, SiteFixture.AdminPassword);
            Assert.Contains("index.aspx?act=logout", home);
            return home;
        }

        /// <summary>A new browser signed in as the installed admin.</summary>
        public static Browser SignedInAdmin()
        {
            var user = new Browser();
            user.SignInAsAdmin();
            return user;
        }

        public const string MemberPassword = "Member123";

        /// <summary>Signs up on the sign-in page as a new member (e-mail: the name if it is one, else name@example.com;
        /// password MemberPassword) with the code read from the image, which also signs the member in.</summary>
        public void SignUpAndSignInAsMember(string name)
        {
            Get("/membercenter/UserLogin.aspx");
            string code = ReadCheckCode("/filehandle/loginVerifyCodeImg.ashx");
            Assert.Contains("注册成功！", Post("/filehandle/userregform.ashx", "txtName", name,
                "txtEmail", name.Contains("@") ? name : name + "@example.com", "txtPassword", MemberPassword,
                "txtValidateCode", code));
        }

        /// <summary>Posts the sign-in form with the code read from its image (or the given one); returns the answer.</summary>
        public string SignInAsMember(string name, string password, string code = null)
        {
            string read = ReadCheckCode("/filehandle/loginVerifyCodeImg.ashx");
            return Post("/filehandle/loginform.ashx", "txtLoginName", name, "txtLoginPassword", password,
                "txtValidateCode", code ?? read);
        }

        /// <summary>Gets a WebForms page and posts it back (see Submit).</summary>
        public string PostBack(string path, string target, params string[] changes) { return Submit(path, Get(path), target, null, changes); }

        /// <summary>As PostBack, with the test image as the file (see Submit).</summary>
        public string Upload(string path, string target, string[] file, params string[] changes) { return Submit(path, Get(path), target, file, changes); }

        /// <summary>
        /// Posts the form of the page (as got) back as a browser does: its hidden and text fields, checked radios and check
        /// boxes, text areas and selected options (or a list's first), changed by the name/value pairs; target is the control
        /// that posts (a LinkButton's name, "btn:" and a submit button's name, or null); file is (upload field, file name[,
        /// content type]) of the test image, empty if the file name is "", or null. A name (target, change or upload field) that
        /// is none of the page's stands for the page's name ending in "$" + it: a control's id on a page of the admin master.
        /// </summary>
        public string Submit(string path, string page, string target, string[] file, params string[] changes)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input ([^>]*)>"))
            {
                string a = m.Groups[1].Value, type = Attr(a, "type"), name = Attr(a, "name");
                if (name == null) continue;
                if (type == "hidden" || type == "text") fields[name] = Attr(a, "value") ?? "";
                else if ((type == "radio" || type == "checkbox") && a.Contains("checked")) fields[name] = Attr(a, "value") ?? "on";
            }
            foreach (Match m in Regex.Matches(page, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                fields[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", ""));
            foreach (Match m in Regex.Matches(page, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
                if (o.Success) fields[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(o.Groups[1].Value);
            }
            var names = Regex.Matches(page, "(?:name=\"|__doPostBack\\(&#39;)([^\"&]+)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Func<string, string> field = n => names.Contains(n) ? n : names.FirstOrDefault(f => f.EndsWith("$" + n)) ?? n;
            if (target != null && target.StartsWith("btn:")) fields[field(target.Substring(4))] = "x";
            else if (target != null) { fields["__EVENTTARGET"] = field(target); fields["__EVENTARGUMENT"] = ""; }
            for (int i = 0; i < changes.Length; i += 2) fields[field(changes[i])] = changes[i + 1];

            var content = new MultipartFormDataContent();
            foreach (var f in fields) content.Add(new StringContent(f.Value, Encoding.UTF8), f.Key);
            if (file != null)
            {
                var bytes = new ByteArrayContent(file[1] == "" ? new byte[0] : Image);
                if (file.Length > 2) bytes.Headers.ContentType = new MediaTypeHeaderValue(file[2]);
                bytes.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + field(file[0]) + "\"", FileName = "\"" + file[1] + "\"" };
                content.Add(bytes);
            }
            return Read(Send(HttpMethod.Post, path, content));
        }

        static string Attr(string attributes, string name)
        {
            Match m = Regex.Match(attributes, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        public static string Read(HttpResponseMessage response)
        {
            return Encoding.UTF8.GetString(response.Content.ReadAsByteArrayAsync().Result);
        }

        public void Dispose() { client.Dispose(); }
    }
}
