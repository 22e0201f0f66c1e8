/*
 * Handles a group-buy online sign-up posted by a signed-in member. The member comes from session
 * keys set at sign-in, and the product's count and deposit come from the integrated-purchase
 * record for the posted product ID. When the group-buy deposit setting is on, the deposit is
 * checked against the member's capital, subtracted, and logged as a fund note before the sign-up
 * row is written. Otherwise the row is written directly. The outcome of each step is reported
 * through PrompteMessageHelper.show.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;

using QuameLor.Common;
using QuameLor.Common.DataBase;

using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;




namespace QuameLor.Web.filehandle
{
     [WebService(Namespace = "http://tempuri.org/")]
   [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class onlinesignup_form : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        { 
            QuameLor.Web.UI.SysParameter SetP = new QuameLor.Web.UI.SysParameter();


            string memberName = string.Empty;
            int memberID = 0;
            // MemberName is read alongside MemberID, and the cookie sign-in path sets both
            // together. Without a session entry, memberID stays 0.
            if (context.Session["MemberID"] != null)
            {
                memberName = context.Session["MemberName"].ToString();
                memberID = Convert.ToInt32(context.Session["MemberID"].ToString());
            }
            else
            {
                PrompteMessageHelper.show("您未登陆或注册!");
            }




            int SendGroupBuyID = PageRequest.GetFormInt("hdSendGroupBuyID");
            int ProductID = PageRequest.GetFormInt("hdProductID");

            // Negative IDs are reported as a failed sign-up, while zero passes this test.
            if (SendGroupBuyID < 0 || ProductID < 0) {

                PrompteMessageHelper.show("对不起报名失败!");

            }


            QuameLor.BLL.Product.Product_IntegratePurchas BLLProductPurchas = new QuameLor.BLL.Product.Product_IntegratePurchas();
            // Without a purchase record, Count and Deposit stay 0, so the deposit step below
            // rewrites the same capital and logs a zero-amount note.
            QuameLor.Model.Product.Product_IntegratePurchas model = BLLProductPurchas.GetModelProductID(ProductID);


            decimal Count = new decimal(0);
            decimal Deposit = new decimal(0);

            if (model != null) {

                // Both values go through ToString and decimal.Parse, so their text must parse as a
                // decimal under the current culture.
                Count = decimal.Parse(model.Count.ToString());
                Deposit = decimal.Parse(model.Deposit.ToString());
            }
			

            QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo BLLSIGNUP = new QuameLor.BLL.Product.GroupBuy_OnlineSignUpInfo();
            QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo SIGNUPM = new QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo();
            // The duplicate sign-up check and the capital deduction both sit inside this branch,
            // so neither runs when deposits are turned off.
            if (SetP.AllowGroupBuyDeposit)
            {
                //扣除保证金
                QuameLor.BLL.Member.MemberAccount BLLMANBER = new QuameLor.BLL.Member.MemberAccount();
                QuameLor.Model.Member.MemberAccount ManagerMoldel = BLLMANBER.GetModel(memberID);

                if (ManagerMoldel != null) {


                    //判断是否存在报名信息

                    DataByPage SidOrUidJudger = BLLSIGNUP.GetList(" [order by] id asc", 2, " and sid=" + SendGroupBuyID + " and uid=" + memberID);
                    // A null DataReader from the list filtered by sid and uid is taken to mean the
                    // member has no sign-up for this group buy yet.
                    if (SidOrUidJudger.DataReader == null)
                    {
                        // Capital equal to the deposit is enough, so the balance may drop to
                        // exactly zero.
                        if (ManagerMoldel.Capital >= Deposit)
                        {
                            //在用户资金表
                            QuameLor.BLL.Member.UserInfoNote BLLUserInfoNote = new QuameLor.BLL.Member.UserInfoNote();
                            QuameLor.Model.Member.UserInfoNote UserInfoNoteMonel = new QuameLor.Model.Member.UserInfoNote();

                            UserInfoNoteMonel.NoteName = "System";//信息备注类型
                            UserInfoNoteMonel.NoteType = 1;
                            // Converting the short date string back to a DateTime drops the time
                            // of day, so the note is dated at midnight.
                            UserInfoNoteMonel.NoteDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                            UserInfoNoteMonel.Causation = "团购在线报名扣除保证金";
                            UserInfoNoteMonel.BosomNote = "团购在线报名扣除保证金";
                            UserInfoNoteMonel.BuckleOrAdd = 1;
                            UserInfoNoteMonel.UserID = memberID;
                            UserInfoNoteMonel.Username = context.Session["MemberName"].ToString();
                            UserInfoNoteMonel.TicketCount = Convert.ToDecimal(Deposit);

                            // For a capital of 150 and a deposit of 50, the new balance is 100. It
                            // is written through Amend, and the note holding the 50 is added only
                            // after Amend returns nonzero.
                            decimal Capital = Convert.ToDecimal((object)(ManagerMoldel.Capital - Deposit));
                            //完成扣除后加入一条资金记录
                            if (BLLMANBER.Amend(memberID, "Capital", Capital) != 0)
                            {
                                BLLUserInfoNote.Add(UserInfoNoteMonel);

                            }
                            else
                            {
                                PrompteMessageHelper.show("操作失败,扣除保证金失败！");
                                return;
                            }

                        }
                        else
                        {
                            PrompteMessageHelper.show("操作失败,帐户余额不足以缴纳保证金！");
                        }

                    }
                    else {

                        // The reader is released before reporting the existing sign-up and
                        // returning.
                        SidOrUidJudger.Dispose();
                        SidOrUidJudger = null;
                        PrompteMessageHelper.show("操作失败,您已经报名！");
                        return;
                    }

                }
                else {

                    PrompteMessageHelper.show("操作失败,用户不存在！");

                }
                   

            }


            SIGNUPM.UID = memberID;
            // SID is read from the form again, giving the same value as SendGroupBuyID.
            SIGNUPM.SID = PageRequest.GetFormInt("hdSendGroupBuyID");
            SIGNUPM.Name = PageRequest.GetFormString("txtName");
            SIGNUPM.QQ  = PageRequest.GetFormString("txtQQ");
            // Deposit and Count come from the purchase record whether or not a deposit was
            // charged.
            SIGNUPM.Deposit = Deposit;
            SIGNUPM.CreateTime = DateTime.Now;
            SIGNUPM.Count = Count.ToString();
            SIGNUPM.State = 0;
            SIGNUPM.SignUpCount = PageRequest.GetFormInt("txtSignUp");
            SIGNUPM.Sex = PageRequest.GetFormInt("radSex");
            SIGNUPM.Tel = PageRequest.GetFormString("txtTel");
            SIGNUPM.Address = PageRequest.GetFormString("txtAddress");
            SIGNUPM.Content = PageRequest.GetFormString("txtContent");





            // A nonzero result from Add counts as success.
            if (BLLSIGNUP.Add(SIGNUPM) != 0)
            {

                PrompteMessageHelper.show("恭喜,报名成功..");

            }
            else {

                PrompteMessageHelper.show("很遗憾,您报名失败！");
            }

  
           

          
        }


        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get{
                return false; 
            }
        }
    }
}
