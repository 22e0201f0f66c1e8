using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using QuameLor.Common.DataBase;
using Xunit;

namespace QuameLor.Tests
{
    /// <summary>Admin pages for reviews, questions, surveys, home ads, albums, catalogue requests and subscribers (jobs A28–A34).</summary>
    [Collection("site")]
    public class AdminAccessoriesTests
    {
        const string Dir = "/admin/accessories/";
        static readonly string[] Jpeg = { "fuPicUrl", "pic.jpg" };
        readonly SiteFixture site;
        public AdminAccessoriesTests(SiteFixture site) { this.site = site; }

        static string One(string sql) { return Convert.ToString(SQLServerHelper.GetSingle(sql)); }

        static string Insert(string sql) { return One(sql + " select scope_identity()"); }

        static Browser Admin()
        {
            var user = new Browser();
            user.SignInAsAdmin();
            return user;
        }

        /// <summary>
        /// Posts a page back as its form does: its hidden, text, checked, selected and text-area fields, changed by
        /// the name/value pairs; target is a LinkButton's id, or "btn:" and a button's name; file = (field, file name).
        /// </summary>
        static string PostBack(Browser user, string path, string target, string[] file, params string[] changes)
        {
            string page = user.Get(path);
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input ([^>]*)>"))
            {
                string a = m.Groups[1].Value, name = Attr(a, "name"), type = Attr(a, "type");
                if (name != null && (type == "hidden" || type == "text" || a.Contains("checked"))) fields[name] = Attr(a, "value") ?? "";
            }
            foreach (Match m in Regex.Matches(page, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>\r?\n?(.*?)</textarea>", RegexOptions.Singleline))
                fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(page, "<select name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!o.Success) o = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
                if (o.Success) fields[m.Groups[1].Value] = WebUtility.HtmlDecode(o.Groups[1].Value);
            }
            if (target.StartsWith("btn:")) fields[target.Substring(4)] = "x";
            else fields["__EVENTTARGET"] = target;
            for (int i = 0; i < changes.Length; i += 2) fields[changes[i]] = changes[i + 1];

            var content = new MultipartFormDataContent();
            foreach (var f in fields) content.Add(new StringContent(f.Value, Encoding.UTF8), f.Key);
            if (file != null) content.Add(new ByteArrayContent(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }), file[0], file[1]);
            return Encoding.UTF8.GetString(user.Send(HttpMethod.Post, path, content).Content.ReadAsByteArrayAsync().Result);
        }

        static string Attr(string attributes, string name)
        {
            Match m = Regex.Match(attributes, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        static bool Before(string page, string first, string second) { return page.IndexOf(first) >= 0 && page.IndexOf(first) < page.IndexOf(second); }

        [Fact]
        public void A28_AMembersReviewIsListedPutOnTheHomePageApprovedEditedAndDeleted()
        {
            string id = Insert("insert into mx_procomment(pid,uid,userid,compex,outward,cosy,aboutsize,title,body,isindex,state) " +
                "values(2,77,'reviewer@example.com',4,3,5,2,'合身','尺码标准',0,0)");
            using (var user = Admin())
            {
                Assert.Contains("<td>reviewer@example.com</td><td>条纹V领T恤</td><td>合身</td>", user.Get(Dir + "proComment_list.aspx?q_uid=77"));
                Assert.Equal("ok", user.Post(Dir + "proComment_list.aspx", "Option", "isindex", "id", id));
                Assert.Equal("ok", user.Post(Dir + "proComment_list.aspx", "Option", "isuse", "id", id));
                Assert.Equal("1,1", One("select convert(varchar(10),isindex)+','+convert(varchar(10),state) from mx_procomment where id=" + id));

                Assert.Contains("操作成功，已保存该信息", PostBack(user, Dir + "proComment_edit.aspx?id=" + id, "lbtnSave", null,
                    "txtTitle", "很合身", "ddlCompex", "5", "rabIndex", "0"));
                Assert.Equal("很合身,5,0", One("select title+','+convert(varchar(10),compex)+','+convert(varchar(10),isindex) from mx_procomment where id=" + id));
                Assert.Equal("ok", user.Post(Dir + "proComment_list.aspx", "Option", "del", "id", id));
                Assert.Equal("0", One("select count(*) from mx_procomment where id=" + id));
            }
        }

        [Fact]
        public void A29_AMembersQuestionIsApprovedAnsweredAndDeletedWithItsReplies()
        {
            string ask = Insert("insert into mx_productask(ProId,uId,userId,Title,Body,replyCount,State) values(1,77,'asker@example.com','会起球吗','洗后会不会起球',0,0)");
            string reply = Insert("insert into mx_proaskreply(askId,uId,userId,Body,State) values(" + ask + ",78,'other@example.com','不会',0)");
            Func<string> stateAndCount = () => One("select convert(varchar(10),State)+','+convert(varchar(10),replyCount) from mx_productask where id=" + ask);
            using (var user = Admin())
            {
                Assert.Contains("会起球吗", user.Get(Dir + "proask_list.aspx?q_pid=1"));
                Assert.Equal("ok", user.Post(Dir + "proask_list.aspx", "Option", "isuse", "id", ask));
                // a reply counts once it is approved; the admin's own reply is approved and counted at once
                Assert.Equal("ok", user.Post(Dir + "proaskreply_list.aspx", "Option", "isuse", "id", reply));
                Assert.Contains("<td>管理员@qq.com</td><td>纯棉不起球</td>", PostBack(user, Dir + "proaskreply_list.aspx?q_id=" + ask, "btn:btnOk", null, "txtBody", "纯棉不起球"));
                Assert.Equal("1,2", stateAndCount());
                Assert.Equal("ok", user.Post(Dir + "proaskreply_list.aspx", "Option", "del", "id", reply));
                Assert.Equal("1,1", stateAndCount());

                Assert.Equal("ok", user.Post(Dir + "proask_list.aspx", "Option", "del", "id", ask));
                Assert.Equal("0", One("select count(*) from mx_proaskreply where askId=" + ask));
                Assert.Equal("0", One("select count(*) from mx_productask where id=" + ask));
            }
        }

        [Fact]
        public void A30_ASurveyGetsTwoQuestionsWhoseVotesAreShownAndReset()
        {
            string survey = Insert("insert into mx_questionnaire(quest_name,quest_endtime,quest_appearance) values('购物体验调查','2030-01-01',1)");
            using (var user = Admin())
            {
                Assert.Contains("question_edit.aspx?Action=Add&QuestID=" + survey, user.Get(Dir + "questionnaire_list.aspx"));
                Assert.Contains("id=\"txtmc\"", user.Get(Dir + "questionnaire_edit.aspx"));
                string add = Dir + "question_edit.aspx?Action=Add&QuestID=" + survey;
                Assert.Contains("操作成功，已保存该信息", PostBack(user, add, "btnSave", null, "txtContent", "您的建议", "questType", "rbSingleText"));
                Assert.Contains("操作成功，已保存该信息", PostBack(user, add, "btnSave", null, "txtContent", "您从哪里知道本店",
                    "questType", "rbSingleOption", "txtOption", "朋友|广告"));
                string list = user.Get(Dir + "question_list.aspx?QuestID=" + survey);
                Assert.Contains("<td>您的建议</td><td>单行文本</td>", list);
                Assert.Contains("<td>您从哪里知道本店</td><td>单选</td>", list);

                string q = One("select id from mx_question where questionType=3 and questionId=" + survey);
                SQLServerHelper.ExecuteSql("update mx_question set questionDiscription=' 朋友,3| 广告,1' where id=" + q); // votes cast on the front
                string log = Dir + "question_log.aspx?QuestType=3&ID=" + q;
                Assert.Contains("3票</td><td style=font-size:9pt><img src=/App_Themes/admin/style/images/201007/1_11.jpg height=10 width=75.00%>", user.Get(log));
                string reset = PostBack(user, log, "btn:btnSubmit", null);
                Assert.DoesNotContain("3票", reset);
                Assert.Contains("朋友</td><td width=50 style= font-size: 9pt; color=red;text-align:center>0票", reset);

                Assert.Equal("", user.Post(Dir + "question_list.aspx", "Option", "delAll", "id",
                    One("select convert(varchar(10),min(id))+','+convert(varchar(10),max(id)) from mx_question where questionId=" + survey)));
                Assert.Equal("0", One("select count(*) from mx_question where questionId=" + survey));
            }
        }

        [Fact]
        public void A31_TwoHomeAdsAreAddedWithPicturesReorderedSwitchedOffAndDeleted()
        {
            using (var user = Admin())
            {
                foreach (string[] ad in new[] { new[] { "首页广告甲", "8" }, new[] { "首页广告乙", "9" } })
                    Assert.Contains("操作成功，已添加该信息", PostBack(user, Dir + "indexads_edite.aspx", "lbtnSave", Jpeg,
                        "txtName", ad[0], "txtLinkUrl", "http://shop.example/", "txtSort", ad[1]));
                string first = One("select id from mx_indexAds where Name='首页广告甲'"), second = One("select id from mx_indexAds where Name='首页广告乙'");
                Assert.True(File.Exists(site.SitePath(One("select picUrl from mx_indexAds where id=" + first))));
                Assert.True(Before(user.Get(Dir + "indexads_list.aspx"), "首页广告甲", "首页广告乙"));

                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "sort", "id", second, "SortID", "7"));
                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "isState", "id", first, "value", "0"));
                string list = user.Get(Dir + "indexads_list.aspx");
                Assert.True(Before(list, "首页广告乙", "首页广告甲"));
                Assert.Contains("cid=\"" + first + "\" isstate=\"0\"", list);

                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "del", "id", first));
                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "del", "id", second));
                Assert.Equal("0", One("select count(*) from mx_indexAds where Name like '首页广告%'"));
            }
        }

        [Fact]
        public void A32_AnAlbumGetsACoverAndTwoPhotosThatAreReordered()
        {
            using (var user = Admin())
            {
                Assert.Contains("操作成功，已添加该信息", PostBack(user, Dir + "pro_index_album_edite.aspx", "lbtnSave", Jpeg, "txtName", "秋冬新品目录", "txtSort", "2"));
                string album = One("select id from mx_proindexalbum where albumname='秋冬新品目录'");
                Assert.StartsWith("uploadfiles/proindex/", One("select firstpic from mx_proindexalbum where id=" + album));
                foreach (string[] photo in new[] { new[] { "秋冬第1页", "1" }, new[] { "秋冬第2页", "2" } })
                    Assert.Contains("操作成功，已添加该信息", PostBack(user, Dir + "pro_index_photo_edite.aspx", "lbtnSave", Jpeg,
                        "ddlAlbum", album, "txtName", photo[0], "txtLinkUrl", "#", "txtSort", photo[1]));
                Assert.Equal("2", One("select count(*) from mx_productindexphoto where albumId=" + album));

                string second = One("select id from mx_productindexphoto where name='秋冬第2页'");
                Assert.Equal("ok", user.Post(Dir + "pro_index_photo_list.aspx", "Option", "sort", "id", second, "SortID", "0"));
                string list = user.Get(Dir + "pro_index_photo_list.aspx");
                Assert.True(Before(list, "秋冬第2页", "秋冬第1页"));
                Assert.Contains(">秋冬新品目录</option>", list);
                Assert.Equal("ok", user.Post(Dir + "pro_index_album_list.aspx", "Option", "sort", "id", album, "SortID", "0"));
                Assert.True(Before(user.Get(Dir + "pro_index_album_list.aspx"), "秋冬新品目录", "春夏新品目录"));
            }
        }

        [Fact]
        public void A33_ACatalogueRequestFromTheFrontIsViewedAndMarkedSentInBothVersions()
        {
            using (var visitor = new Browser())
                Assert.Contains("提交成功！", visitor.Post("/product/require.aspx", "textName", "韩梅梅", "ddlProvince", "1", "ddlCity", "4",
                    "ddlBorough", "8", "Address", "建国路1号", "Zip", "100022", "Tel", "010-12345678", "Mobile", ""));
            string id = One("select max(id) from mx_magazine where recivename='韩梅梅'");
            using (var user = Admin())
            {
                Assert.Contains("pro_index_view.aspx?id=" + id, user.Get(Dir + "pro_index_list.aspx"));
                string view = Dir + "pro_index_view.aspx?id=" + id;
                Assert.Contains("北京-北京市-朝阳区", user.Get(view));
                Assert.Contains("更新成功", PostBack(user, view, "btnSave", null, "rabState", "1"));
                Assert.Equal("1", One("select state from mx_magazine where id=" + id));

                string other = "/admin/member/magazine_record_view.aspx?id=" + id;
                Assert.Contains("magazine_record_view.aspx?id=" + id, user.Get("/admin/member/magazine_record_list.aspx"));
                Assert.Contains("已处理", user.Get(other));
                Assert.Equal("ok", user.Post("/admin/member/magazine_record_list.aspx", "Option", "isuse", "id", id));
                Assert.Contains("未处理", user.Get(other));
                Assert.Equal("ok", user.Post("/admin/member/magazine_record_list.aspx", "Option", "isuse", "id", id));
                Assert.Contains("北京.北京市.朝阳区", user.Get(other));
                Assert.Contains("已处理", user.Get(other));
            }
        }

        [Fact]
        public void A34_ASubscriberGetsTheOfferMailAndAnotherIsDeleted()
        {
            Insert("insert into mx_emailorder(email,state) values('fan@example.com',1)");
            string gone = Insert("insert into mx_emailorder(email,state) values('gone@example.com',1)");
            using (var user = Admin())
            {
                Assert.Contains("email_order_send.aspx?q_email=fan%40example.com", user.Get(Dir + "email_order_list.aspx"));
                Assert.Contains("发送成功！", user.Get(Dir + "email_order_send.aspx?q_email=fan%40example.com"));
                Assert.Equal(One("select emailcontent from mx_emailtemplate where id=5"), MailTo("fan@example.com"));

                Assert.Equal("ok", user.Post(Dir + "email_order_list.aspx", "Option", "del", "id", gone));
                Assert.DoesNotContain("gone@example.com", user.Get(Dir + "email_order_list.aspx"));
            }
        }

        [Fact]
        public void ARefusedPictureAndAnOfferTemplateSwitchedOffGetTheCodesMessages()
        {
            using (var user = Admin())
            {
                Assert.Contains("操作失败，只能上传 .gif,.jpg,.jpeg,.dmp 格式的文件！", PostBack(user, Dir + "indexads_edite.aspx", "lbtnSave",
                    new[] { "fuPicUrl", "pic.txt" }, "txtName", "拒收广告", "txtLinkUrl", "http://shop.example/", "txtSort", "1"));
                Assert.Equal("0", One("select count(*) from mx_indexAds where Name='拒收广告'"));

                SQLServerHelper.ExecuteSql("update mx_emailtemplate set state=0 where id=5");
                try { Assert.Contains("邮件模板未开启！", user.Get(Dir + "email_order_send.aspx?q_email=off%40example.com")); }
                finally { SQLServerHelper.ExecuteSql("update mx_emailtemplate set state=1 where id=5"); }
                Assert.False(Directory.GetFiles(Path.Combine(site.RunDir, "mail")).Any(f => File.ReadAllText(f).Contains("To: off@example.com")));
            }
        }

        string MailTo(string address)
        {
            string text = File.ReadAllText(Directory.GetFiles(Path.Combine(site.RunDir, "mail"), "*.eml").OrderBy(f => f)
                .Last(f => File.ReadAllText(f).Contains("To: " + address)));
            int body = text.IndexOf("\r\n\r\n") >= 0 ? text.IndexOf("\r\n\r\n") : text.IndexOf("\n\n");
            return Encoding.UTF8.GetString(Convert.FromBase64String(text.Substring(body).Trim()));
        }
    }
}
