/*
 * Drives the member-facing pages of the shared site: group buys, product questions and replies,
 * product reviews and the offer-mail sign-up, checking both the pages' messages and the rows they
 * store. Most tests sign a new member up with Member, post through the pages, then set a row's
 * state to 1 in the database, as the admin's switch would, and check where the item now appears.
 * Tests that turn on AllowGroupbuyDeposit turn it off again in a finally block, so other tests see
 * the setting unchanged. Member names and titles such as f08m keep each test's rows apart.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using QuameLor.Common.DataBase;
using Xunit;
using static QuameLor.Tests.Database;

namespace QuameLor.Tests
{
    /// <summary>The shop front for a signed-in member: group buys, product questions, reviews; offer-mail sign-up (jobs F08, F09, F10, F14).</summary>
    [Collection("site")]
    public class MemberFrontTests
    {
        readonly SiteFixture site;
        public MemberFrontTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Returns a browser already signed in as a newly signed-up member. The caller owns it and
        /// disposes it.
        /// </summary>
        static Browser Member(string name)
        {
            var user = new Browser();
            user.SignUpAndSignInAsMember(name);
            return user;
        }

        /// <summary>
        /// Posts the group-buy form for product 3 with a picture in fileImage. Tests later find the
        /// stored row by its title.
        /// </summary>
        static string StartGroupBuy(Browser user, string title)
        {
            return user.Submit("/filehandle/product_sendgroupbuy_form.ashx", "", null, new[] { "fileImage", "pic.gif" },
                "hfProductID", "3", "txtName", "小王", "txtTitle", title, "txtAddress", "北京", "txtSynopsis", "十件起", "txtContent", "一起买",
                "txtActivityTime", "2030-01-01", "txtEndActivityTime", "2030-01-31", "txtQQ", "1", "txtTel", "2", "txtidcard", "3");
        }

        /// <summary>
        /// sid is the group buy's id, posted as hdSendGroupBuyID. Product 3 and a sign-up count of
        /// 2 are fixed.
        /// </summary>
        static string SignUpForGroupBuy(Browser user, string sid)
        {
            return user.Post("/filehandle/onlinesignup_form.ashx", "hdSendGroupBuyID", sid, "hdProductID", "3", "txtName", "小李", "txtQQ", "5",
                "txtSignUp", "2", "radSex", "1", "txtTel", "139", "txtAddress", "上海", "txtContent", "报名");
        }

        [Fact]
        public void F08_AMemberStartsAGroupBuyWithAPictureAndSignsUp_TheDepositComingOffTheBalance()
        {
            using (var user = Member("f08m"))
            {
                // A new group buy waits for review: it is stored with state 0 and not shown on the
                // product's group-buy page.
                Assert.Contains("恭喜您，发起团购成功，待审核。');location.href='/product/product_groupbuy_content.aspx?q_productid=3'", StartGroupBuy(user, "f08团购"));
                string sid = One("select id from mx_product_sendgroupbuyinfo where title=@v and state=0", "f08团购");
                const string groupBuyPage = "/product/product_groupbuy_content.aspx?q_productid=3";
                Assert.DoesNotContain("id=\"groupbuy" + sid + "\"", user.Get(groupBuyPage));
                // Setting state 1 does what the admin's approval does. The stored images path must
                // name a file that exists under the site.
                Execute("update mx_product_sendgroupbuyinfo set state=1 where id=@v", sid);
                Assert.True(File.Exists(site.SitePath(One("select images from mx_product_sendgroupbuyinfo where title=@v", "f08团购"))));

                Execute("insert into mx_productintegratepurchase(productid,productName,deposit,count) values(3,@v,50,10)", "f08");
                Execute("update mx_memberaccount set Capital=120 where UserId=@v", "f08m");
                SQLServerHelper.ExecuteSql("update mx_ShopSetting set AllowGroupbuyDeposit=1");
                try
                {
                    // Reads the deposit back instead of assuming 50, because other tests insert
                    // rows for product 3 too, and the checks compare against the value this query
                    // returns.
                    decimal deposit = Convert.ToDecimal(SQLServerHelper.GetSingle("select deposit from mx_productintegratepurchase where productid=3"));
                    // Finds this group buy's block by its id and captures the form inside it.
                    // Singleline lets .*? cross line breaks.
                    Match form = Regex.Match(user.Get(groupBuyPage), "<div class=\"groupbuy\" id=\"groupbuy" + sid + "\">.*?<form action=\"([^\"]+)\".*?</form>", RegexOptions.Singleline);
                    Assert.Contains("恭喜,报名成功..", user.Submit(form.Groups[1].Value, form.Value, null, null, "txtName", "小李", "txtSignUp", "2", "txtTel", "139"));
                    Assert.Equal("小李", One("select name from mx_groupbuy_onlinesignupinfo where sid=@v and signupcount=2 and sex=1 and tel='139'", sid));
                    // The balance must drop by exactly the deposit, for example 120 − 50 = 70. A
                    // note row must record the same amount.
                    Assert.Equal(120 - deposit, Convert.ToDecimal(One("select Capital from mx_memberaccount where UserId=@v", "f08m")));
                    Assert.Equal(deposit, Convert.ToDecimal(One("select TicketCount from mx_userinfonote where Username=@v and Causation='团购在线报名扣除保证金'", "f08m")));
                    Assert.Equal("1", One("select count(*) from mx_groupbuy_onlinesignupinfo where sid=@v", sid));
                }
                finally { SQLServerHelper.ExecuteSql("update mx_ShopSetting set AllowGroupbuyDeposit=0"); }
            }
        }

        [Fact]
        public void F08_SignedOutOrShortOfTheDeposit_NothingIsStored()
        {
            using (var visitor = new Browser())
            using (var user = Member("f08poor"))
            {
                // A signed-out visitor is refused at both forms, and nothing is stored for the
                // visitor's title.
                Assert.Contains("您未登陆或注册。", StartGroupBuy(visitor, "f08visitor"));
                Assert.Contains("您未登陆或注册!", SignUpForGroupBuy(visitor, "1"));
                Assert.Equal("0", One("select count(*) from mx_product_sendgroupbuyinfo where title=@v", "f08visitor"));

                // This member's balance is never raised, so with the deposit rule on, the sign-up
                // is refused and no row is stored.
                StartGroupBuy(user, "f08poor团购");
                string sid = One("select id from mx_product_sendgroupbuyinfo where title=@v", "f08poor团购");
                Execute("insert into mx_productintegratepurchase(productid,productName,deposit,count) values(3,@v,50,10)", "f08");
                SQLServerHelper.ExecuteSql("update mx_ShopSetting set AllowGroupbuyDeposit=1");
                try { Assert.Contains("操作失败,帐户余额不足以缴纳保证金！", SignUpForGroupBuy(user, sid)); }
                finally { SQLServerHelper.ExecuteSql("update mx_ShopSetting set AllowGroupbuyDeposit=0"); }
                Assert.Equal("0", One("select count(*) from mx_groupbuy_onlinesignupinfo where sid=@v", sid));
            }
        }

        [Fact]
        public void F08_ASecondSignUpForTheSameGroupBuyIsRefusedAndNotStored()
        {
            using (var user = Member("f08twice"))
            {
                StartGroupBuy(user, "f08twice团购");
                string sid = One("select id from mx_product_sendgroupbuyinfo where title=@v", "f08twice团购");
                Execute("update mx_memberaccount set Capital=120 where UserId=@v", "f08twice");
                SQLServerHelper.ExecuteSql("update mx_ShopSetting set AllowGroupbuyDeposit=1");
                try
                {
                    Assert.Contains("恭喜,报名成功..", SignUpForGroupBuy(user, sid));
                    // A second sign-up by the same member for the same group buy is refused, and
                    // only the first row remains.
                    Assert.Contains("操作失败,您已经报名！", SignUpForGroupBuy(user, sid));
                }
                finally { SQLServerHelper.ExecuteSql("update mx_ShopSetting set AllowGroupbuyDeposit=0"); }
                Assert.Equal("1", One("select count(*) from mx_groupbuy_onlinesignupinfo where sid=@v", sid));
            }
        }

        [Fact]
        public void F09_AMemberAsksAndReplies_BothShowUnderMyQuestionsAndMyRepliesOnceTheAdminSwitchesThemOn()
        {
            using (var user = Member("f09m"))
            {
                // A new question is stored with State 0 and stays out of the member's question
                // list until it is set to 1.
                Assert.Contains("问题提交成功，请等待审核！", user.Post("/product/ProductAskList.aspx?q_proId=2", "txtTitle", "f09有大码吗", "txtBody", "要XXL"));
                string askId = One("select id from mx_productask where Title=@v and State=0", "f09有大码吗");
                Assert.DoesNotContain("f09有大码吗", user.Get("/membercenter/MemberQuestion.aspx"));
                Execute("update mx_productask set State=1 where id=@v", askId);
                string mine = user.Get("/membercenter/MemberQuestion.aspx");
                string replyPage = "/product/ProductAskReplyList.aspx?q_askId=" + askId + "&q_proId=2";
                // Once approved, the list links the title to that question's reply page for
                // product 2.
                Assert.Contains("<a href=\"" + replyPage + "\" target=\"_blank\">f09有大码吗</a>", mine);

                // Replies also wait for State 1. After that, the question shows under the member's
                // replies, the reply page names the member, and the reply shows on the product's
                // question list.
                Assert.Contains("回复提交成功，等待审核！", user.Post(replyPage, "txtBody", "f09有货"));
                Execute("update mx_proaskreply set State=1 where askId=@v", askId);
                Assert.Contains("f09有大码吗", user.Get("/membercenter/MemberAnswer.aspx"));
                Assert.Contains("f09m（", WebUtility.HtmlDecode(user.Get(replyPage)));
                Assert.Contains("f09有货", WebUtility.HtmlDecode(user.Get("/product/ProductAskList.aspx?q_proId=2")));
            }
        }

        [Fact]
        public void F09_AnEmptyQuestionIsNotStored_AVisitorsIsStoredWithoutAName_AnUnknownProductGetsTheMessage()
        {
            using (var visitor = new Browser())
            {
                // A title of a single space counts as empty: the form comes back and nothing is
                // stored.
                Assert.Contains("id=\"askform\"", visitor.Post("/product/ProductAskList.aspx?q_proId=2", "txtTitle", " ", "txtBody", "f09empty"));
                Assert.Equal("0", One("select count(*) from mx_productask where Body=@v", "f09empty"));
                Assert.Contains("问题提交成功，请等待审核！", visitor.Post("/product/ProductAskList.aspx?q_proId=2", "txtTitle", "f09visitor", "txtBody", "?"));
                // A visitor's question is stored with a null userId and uId 0.
                Assert.Equal("0", One("select uId from mx_productask where Title=@v and userId is null", "f09visitor"));
                // Product id 999 has no product, so the failure message names that id.
                Assert.Contains("问题提交失败[商品代号：999]！", visitor.Post("/product/ProductAskList.aspx?q_proId=999", "txtTitle", "t", "txtBody", "b"));
            }
        }

        [Fact]
        public void F10_AMemberReviewsABoughtProduct_ItShowsUnderMyReviewsAndOnTheReviewPageOnceTheAdminSwitchesItOn()
        {
            using (var user = Member("f10m"))
            {
                // An order with OrderStatus 3 and a line for product 2 makes the member a buyer.
                // scope_identity returns the order's row id, which mx_orderproduct.OrderId refers
                // to.
                string order = One("insert into mx_orders(OrderId,UserId,OrderStatus) values('F10001',@v,3) select scope_identity()", "f10m");
                Execute("insert into mx_orderproduct(OrderId,ProId,ProName) values(@v,2,'')", order);
                Assert.Contains("/membercenter/CommentSend.aspx?q_proId=2", user.Get("/membercenter/MemberCommentPro.aspx"));
                Assert.Contains("name=\"txtTitle\"", user.Get("/membercenter/CommentSend.aspx?q_proId=2"));

                Assert.Contains("评论提交成功，请等待审核！", user.Post("/membercenter/CommentSend.aspx?q_proId=2", "txtTitle", "f10很合身",
                    "txtBody", "f10面料好", "compex", "5", "outward", "4", "cosy", "5", "aboutsize", "2"));
                // A pending review shows neither on the product page nor under the member's
                // reviews.
                Assert.DoesNotContain("f10很合身", WebUtility.HtmlDecode(user.Get("/product/productComment.aspx?q_proId=2")));
                Assert.DoesNotContain("f10很合身", user.Get("/membercenter/MemberComment.aspx"));
                Execute("update mx_procomment set state=1 where title=@v", "f10很合身");
                Assert.Contains("f10很合身", user.Get("/membercenter/MemberComment.aspx"));
                Assert.Contains("f10面料好", WebUtility.HtmlDecode(user.Get("/product/productComment.aspx?q_proId=2")));
                // Once the review is on, product 2 leaves the member's list of products still to
                // review.
                Assert.DoesNotContain("CommentSend.aspx?q_proId=2", user.Get("/membercenter/MemberCommentPro.aspx"));
            }
        }

        [Fact]
        public void F10_OnlyABuyerMayReview_OnThePageOrInTheMemberCentre()
        {
            using (var visitor = new Browser())
            using (var user = Member("f10buyer"))
            {
                // Without an order line for product 3, both the product page's form and the
                // member-centre page refuse the review.
                Assert.Contains("您还没有购买该商品，不能评论！", visitor.Post("/product/productComment.aspx?q_proId=3", "goods-comment", "f10v", "compex", "5"));
                Assert.Contains("您还没有购买该商品，不能评论！", user.Get("/membercenter/CommentSend.aspx?q_proId=3"));
                string order = One("insert into mx_orders(OrderId,UserId,OrderStatus) values('F10002',@v,3) select scope_identity()", "f10buyer");
                Execute("insert into mx_orderproduct(OrderId,ProId,ProName) values(@v,3,'')", order);
                // After the order, a review posted from the product page is stored as pending,
                // with state 0, the member's id and the posted compex score.
                Assert.Contains("提交成功，等待审核！", user.Post("/product/productComment.aspx?q_proId=3", "goods-comment", "f10page", "compex", "4"));
                Assert.Equal("f10buyer", One("select userid from mx_procomment where body=@v and state=0 and compex=4", "f10page"));
            }
        }

        [Fact]
        public void F14_AVisitorSubscribesOnce_ABadAddressGetsTheMessage()
        {
            using (var visitor = new Browser())
            {
                // A repeat of the same address is answered but not stored again, and a malformed
                // address is refused, so exactly one row remains.
                Assert.Contains("您已订阅成功，感谢您！", visitor.Post("/filehandle/emailorder.aspx", "txtEmail", "f14@example.com"));
                Assert.Contains("您已成功订阅过Email！", visitor.Post("/filehandle/emailorder.aspx", "txtEmail", "f14@example.com"));
                Assert.Contains("您的邮箱地址格式不符合规则！", visitor.Post("/filehandle/emailorder.aspx", "txtEmail", "f14@"));
                Assert.Equal("1", One("select count(*) from mx_emailorder where email=@v", "f14@example.com"));
            }
        }
    }
}
