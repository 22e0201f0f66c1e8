/*
 * xUnit tests that drive the admin accessories pages through a signed-in Browser and check results
 * both in returned HTML and by querying the database with One. Rows are seeded straight into
 * tables with Insert. Each test then posts list actions in the form "Option"/action plus "id",
 * expecting "ok", or submits edit forms with PostBack or Upload. All tests share one SiteFixture
 * through the "site" collection, so xUnit runs them one after another. Any database change a test
 * makes to shared settings must be undone, as the last test does.
 */
using System;
using System.IO;
using System.Linq;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>Admin pages for reviews, questions, surveys, home ads, albums, catalogue requests and subscribers (jobs A28–A34).</summary>
    [Collection("site")]
    public class AdminAccessoriesTests
    {
        /// <summary>
        /// Every page path in this class is relative to this admin folder.
        /// </summary>
        const string Dir = "/admin/accessories/";
        /// <summary>
        /// These are the form field name and file name that Upload sends as the picture for ads,
        /// albums and photos.
        /// </summary>
        static readonly string[] Jpeg = { "fuPicUrl", "pic.jpg" };
        readonly SiteFixture site;
        public AdminAccessoriesTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Returns true only when first occurs and comes before second. If second is missing,
        /// IndexOf gives -1, so the check fails. For example, "ab" with first "a" and second "b"
        /// gives 0 &lt; 1, which is true.
        /// </summary>
        static bool Before(string page, string first, string second) { return page.IndexOf(first) >= 0 && page.IndexOf(first) < page.IndexOf(second); }

        [Fact]
        public void A28_AMembersReviewIsListedPutOnTheHomePageApprovedEditedAndDeleted()
        {
            // The review starts with isindex=0 and state=0, so both toggles below are seen to flip
            // it.
            string id = Insert("insert into mx_procomment(pid,uid,userid,compex,outward,cosy,aboutsize,title,body,isindex,state) " +
                "values(2,77,'reviewer@example.com',4,3,5,2,'合身','尺码标准',0,0)");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("<td>reviewer@example.com</td><td>条纹V领T恤</td><td>合身</td>", user.Get(Dir + "proComment_list.aspx?q_uid=77"));
                // Each "isindex" or "isuse" post flips one flag. After both posts the row reads
                // "1,1".
                Assert.Equal("ok", user.Post(Dir + "proComment_list.aspx", "Option", "isindex", "id", id));
                Assert.Equal("ok", user.Post(Dir + "proComment_list.aspx", "Option", "isuse", "id", id));
                Assert.Equal("1,1", One("select convert(varchar(10),isindex)+','+convert(varchar(10),state) from mx_procomment where id=" + id));

                Assert.Contains("操作成功，已保存该信息", user.PostBack(Dir + "proComment_edit.aspx?id=" + id, "lbtnSave",
                    "txtTitle", "很合身", "ddlCompex", "5", "rabIndex", "0"));
                // The edit sets compex to 5 and isindex back to 0 from the form, overriding the
                // earlier toggle.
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
            // Reads State and replyCount together, so each assert checks approval and the count in
            // one value.
            Func<string> stateAndCount = () => One("select convert(varchar(10),State)+','+convert(varchar(10),replyCount) from mx_productask where id=" + ask);
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("会起球吗", user.Get(Dir + "proask_list.aspx?q_pid=1"));
                Assert.Equal("ok", user.Post(Dir + "proask_list.aspx", "Option", "isuse", "id", ask));
                // a reply counts once it is approved; the admin's own reply is approved and counted at once
                Assert.Equal("ok", user.Post(Dir + "proaskreply_list.aspx", "Option", "isuse", "id", reply));
                // The admin's reply is posted with btnOk. With the approved member reply,
                // replyCount reaches 2.
                Assert.Contains("<td>管理员@qq.com</td><td>纯棉不起球</td>", user.PostBack(Dir + "proaskreply_list.aspx?q_id=" + ask, "btn:btnOk", "txtBody", "纯棉不起球"));
                Assert.Equal("1,2", stateAndCount());
                Assert.Equal("ok", user.Post(Dir + "proaskreply_list.aspx", "Option", "del", "id", reply));
                // Deleting an approved reply lowers the count from 2 to 1.
                Assert.Equal("1,1", stateAndCount());

                Assert.Equal("ok", user.Post(Dir + "proask_list.aspx", "Option", "del", "id", ask));
                // Deleting the question also removes its replies.
                Assert.Equal("0", One("select count(*) from mx_proaskreply where askId=" + ask));
                Assert.Equal("0", One("select count(*) from mx_productask where id=" + ask));
            }
        }

        [Fact]
        public void A29_DeletingAReplyNotYetApprovedLeavesTheCountAsItIs()
        {
            string ask = Insert("insert into mx_productask(ProId,uId,userId,Title,Body,replyCount,State) values(1,77,'asker@example.com','会缩水吗','洗后会不会缩水',1,1)");
            Insert("insert into mx_proaskreply(askId,uId,userId,Body,State) values(" + ask + ",78,'other@example.com','不会',1)");
            string waiting = Insert("insert into mx_proaskreply(askId,uId,userId,Body,State) values(" + ask + ",79,'third@example.com','会一点',0)");
            using (var user = Browser.SignedInAdmin())
                Assert.Equal("ok", user.Post(Dir + "proaskreply_list.aspx", "Option", "del", "id", waiting));
            // replyCount stays at 1 because the deleted reply had State 0 and was never counted.
            Assert.Equal("1", One("select replyCount from mx_productask where id=" + ask));
        }

        [Fact]
        public void A30_ASurveyGetsTwoQuestionsWhoseVotesAreShownAndReset()
        {
            string survey = Insert("insert into mx_questionnaire(quest_name,quest_endtime,quest_appearance) values('购物体验调查','2030-01-01',1)");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("question_edit.aspx?Action=Add&QuestID=" + survey, user.Get(Dir + "questionnaire_list.aspx"));
                Assert.Contains("id=\"txtmc\"", user.Get(Dir + "questionnaire_edit.aspx"));
                string add = Dir + "question_edit.aspx?Action=Add&QuestID=" + survey;
                Assert.Contains("操作成功，已保存该信息", user.PostBack(add, "btnSave", "txtContent", "您的建议", "questType", "rbSingleText"));
                Assert.Contains("操作成功，已保存该信息", user.PostBack(add, "btnSave", "txtContent", "您从哪里知道本店",
                    "questType", "rbSingleOption", "txtOption", "朋友|广告"));
                string list = user.Get(Dir + "question_list.aspx?QuestID=" + survey);
                Assert.Contains("<td>您的建议</td><td>单行文本</td>", list);
                Assert.Contains("<td>您从哪里知道本店</td><td>单选</td>", list);

                string q = One("select id from mx_question where questionType=3 and questionId=" + survey);
                // questionType=3 is the option question added above, as the list shows it as "单选".
                // Votes are stored as "name,count" pairs separated by "|".
                SQLServerHelper.ExecuteSql("update mx_question set questionDiscription=' 朋友,3| 广告,1' where id=" + q); // votes cast on the front
                string log = Dir + "question_log.aspx?QuestType=3&ID=" + q;
                // With 3 and 1 votes, the first option gets 3/(3+1) = 75% of the bar width.
                Assert.Contains("3票</td><td style=font-size:9pt><img src=/App_Themes/admin/style/images/201007/1_11.jpg height=10 width=75.00%>", user.Get(log));
                // Posting btnSubmit resets the votes, after which each option shows 0 votes.
                string reset = user.PostBack(log, "btn:btnSubmit");
                Assert.DoesNotContain("3票", reset);
                Assert.Contains("朋友</td><td width=50 style= font-size: 9pt; color=red;text-align:center>0票", reset);

                // delAll takes a comma-separated id list, here the lowest and highest question ids
                // of the survey. It answers with an empty body rather than "ok".
                Assert.Equal("", user.Post(Dir + "question_list.aspx", "Option", "delAll", "id",
                    One("select convert(varchar(10),min(id))+','+convert(varchar(10),max(id)) from mx_question where questionId=" + survey)));
                Assert.Equal("0", One("select count(*) from mx_question where questionId=" + survey));
            }
        }

        [Fact]
        public void A31_TwoHomeAdsAreAddedWithPicturesReorderedSwitchedOffAndDeleted()
        {
            using (var user = Browser.SignedInAdmin())
            {
                foreach (string[] ad in new[] { new[] { "首页广告甲", "8" }, new[] { "首页广告乙", "9" } })
                    Assert.Contains("操作成功，已添加该信息", user.Upload(Dir + "indexads_edite.aspx", "lbtnSave", Jpeg,
                        "txtName", ad[0], "txtLinkUrl", "http://shop.example/", "txtSort", ad[1]));
                string first = One("select id from mx_indexAds where Name='首页广告甲'"), second = One("select id from mx_indexAds where Name='首页广告乙'");
                Assert.True(File.Exists(site.SitePath(One("select picUrl from mx_indexAds where id=" + first))));
                // Sort values 8 and 9 put ad 甲 ahead of ad 乙.
                Assert.True(Before(user.Get(Dir + "indexads_list.aspx"), "首页广告甲", "首页广告乙"));

                // Giving 乙 a sort value of 7, below 甲's 8, moves it first in the list.
                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "sort", "id", second, "SortID", "7"));
                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "isState", "id", first, "value", "0"));
                string list = user.Get(Dir + "indexads_list.aspx");
                Assert.True(Before(list, "首页广告乙", "首页广告甲"));
                // Switching off shows up as an isstate="0" attribute on 甲's row.
                Assert.Contains("cid=\"" + first + "\" isstate=\"0\"", list);

                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "del", "id", first));
                Assert.Equal("ok", user.Post(Dir + "indexads_list.aspx", "Option", "del", "id", second));
                Assert.Equal("0", One("select count(*) from mx_indexAds where Name like '首页广告%'"));
            }
        }

        [Fact]
        public void A32_AnAlbumGetsACoverAndTwoPhotosThatAreReordered()
        {
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("操作成功，已添加该信息", user.Upload(Dir + "pro_index_album_edite.aspx", "lbtnSave", Jpeg, "txtName", "秋冬新品目录", "txtSort", "2"));
                string album = One("select id from mx_proindexalbum where albumname='秋冬新品目录'");
                // The album cover path is stored relative to the site, under
                // uploadfiles/proindex/.
                Assert.StartsWith("uploadfiles/proindex/", One("select firstpic from mx_proindexalbum where id=" + album));
                foreach (string[] photo in new[] { new[] { "秋冬第1页", "1" }, new[] { "秋冬第2页", "2" } })
                    Assert.Contains("操作成功，已添加该信息", user.Upload(Dir + "pro_index_photo_edite.aspx", "lbtnSave", Jpeg,
                        "ddlAlbum", album, "txtName", photo[0], "txtLinkUrl", "#", "txtSort", photo[1]));
                Assert.Equal("2", One("select count(*) from mx_productindexphoto where albumId=" + album));

                string second = One("select id from mx_productindexphoto where name='秋冬第2页'");
                // Setting photo 2's sort to 0, below photo 1's 1, puts it first.
                Assert.Equal("ok", user.Post(Dir + "pro_index_photo_list.aspx", "Option", "sort", "id", second, "SortID", "0"));
                string list = user.Get(Dir + "pro_index_photo_list.aspx");
                Assert.True(Before(list, "秋冬第2页", "秋冬第1页"));
                Assert.Contains(">秋冬新品目录</option>", list);
                Assert.Equal("ok", user.Post(Dir + "pro_index_album_list.aspx", "Option", "sort", "id", album, "SortID", "0"));
                // This relies on an album named 春夏新品目录 already being in the database, sorting
                // after sort 0.
                Assert.True(Before(user.Get(Dir + "pro_index_album_list.aspx"), "秋冬新品目录", "春夏新品目录"));
            }
        }

        [Fact]
        public void A33_ACatalogueRequestFromTheFrontIsViewedAndMarkedSentInBothVersions()
        {
            // The request is posted anonymously. The province, city and borough ids are displayed
            // as names by the admin pages below.
            using (var visitor = new Browser())
                Assert.Contains("提交成功！", visitor.Post("/product/require.aspx", "textName", "韩梅梅", "ddlProvince", "1", "ddlCity", "4",
                    "ddlBorough", "8", "Address", "建国路1号", "Zip", "100022", "Tel", "010-12345678", "Mobile", ""));
            string id = One("select max(id) from mx_magazine where recivename='韩梅梅'");
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("pro_index_view.aspx?id=" + id, user.Get(Dir + "pro_index_list.aspx"));
                string view = Dir + "pro_index_view.aspx?id=" + id;
                // The same region is joined with "-" on this page and with "." on the
                // member-folder page.
                Assert.Contains("北京-北京市-朝阳区", user.Get(view));
                Assert.Contains("更新成功", user.PostBack(view, "btnSave", "rabState", "1"));
                Assert.Equal("1", One("select state from mx_magazine where id=" + id));

                string other = "/admin/member/magazine_record_view.aspx?id=" + id;
                Assert.Contains("magazine_record_view.aspx?id=" + id, user.Get("/admin/member/magazine_record_list.aspx"));
                Assert.Contains("已处理", user.Get(other));
                // Each "isuse" post flips the handled state: the first shows 未处理, the second
                // restores 已处理.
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
            using (var user = Browser.SignedInAdmin())
            {
                Assert.Contains("email_order_send.aspx?q_email=fan%40example.com", user.Get(Dir + "email_order_list.aspx"));
                Assert.Contains("发送成功！", user.Get(Dir + "email_order_send.aspx?q_email=fan%40example.com"));
                // The mail sent must equal template 5's content exactly; site.MailTo returns what
                // was delivered to that address.
                Assert.Equal(One("select emailcontent from mx_emailtemplate where id=5"), site.MailTo("fan@example.com"));

                Assert.Equal("ok", user.Post(Dir + "email_order_list.aspx", "Option", "del", "id", gone));
                Assert.DoesNotContain("gone@example.com", user.Get(Dir + "email_order_list.aspx"));
            }
        }

        [Fact]
        public void ARefusedPictureAndAnOfferTemplateSwitchedOffGetTheCodesMessages()
        {
            using (var user = Browser.SignedInAdmin())
            {
                // A .txt picture is refused with the page's message, and no ad row is written.
                Assert.Contains("操作失败，只能上传 .gif,.jpg,.jpeg,.dmp 格式的文件！", user.Upload(Dir + "indexads_edite.aspx", "lbtnSave",
                    new[] { "fuPicUrl", "pic.txt" }, "txtName", "拒收广告", "txtLinkUrl", "http://shop.example/", "txtSort", "1"));
                Assert.Equal("0", One("select count(*) from mx_indexAds where Name='拒收广告'"));

                SQLServerHelper.ExecuteSql("update mx_emailtemplate set state=0 where id=5");
                // Template 5 is switched back on in finally, so later tests in the shared
                // collection can still send mail even if this assert fails.
                try { Assert.Contains("邮件模板未开启！", user.Get(Dir + "email_order_send.aspx?q_email=off%40example.com")); }
                finally { SQLServerHelper.ExecuteSql("update mx_emailtemplate set state=1 where id=5"); }
                Assert.False(Directory.GetFiles(Path.Combine(site.RunDir, "mail")).Any(f => File.ReadAllText(f).Contains("To: off@example.com")));
            }
        }
    }
}
