/*
 * Admin page that lists member accounts and also answers small action requests. On a first,
 * non-postback request carrying both Option and id form values, it deletes, locks or unlocks that
 * member, then ends the response before any page markup is written. Otherwise it fills the user
 * group dropdown and writes the list HTML into a literal.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using WebControl = QuameLor.Common.WebPage.WebControl;
using QuameLor.Model;
using QuameLor.BLL.Member;
namespace QuameLor.Web.admin.member
{
    public class member_list : System.Web.UI.Page
    {
        protected Literal ltlview;
        protected TextBox w_l_userid;
        protected DropDownList w_d_UserGroup;
        protected DropDownList w_d_State;
        protected LinkButton LinkButton1;

        //合理调度
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                InitWebControl();
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != "")
                {
                    MemberAccount member = new MemberAccount();
                    string option = Request["Option"].Trim();
                    string id = PageRequest.GetFormString("id");
                    // Only deletion writes a reply: "ok" on success, or the failure text if
                    // DeleteAll throws.
                    if (option == "del")
                    {
                        try
                        {
                            member.DeleteAll(id);
                            Response.Write("ok");
                        }
                        catch
                        {
                            Response.Write("删除失败");
                        }
                    }
                    if (option == "locked")
                    {
                        // The flag passed to LockAddUnLock picks the action: true locks the
                        // account and false unlocks it.
                        member.LockAddUnLock(id, true);
                    }
                    if (option == "Unlocked")
                    {
                        member.LockAddUnLock(id, false);
                    }
                    // This runs for any option, including an unknown one, so an action request
                    // never renders the list.
                    Response.End();
                }
                else
                    GetList();
            }

        }


        //初始化控件参数
        private void InitWebControl()
        {
            //装载用户组列表
            WebControl.SetDropDownList(this.w_d_UserGroup, "id", "name", "mx_memberrank", true);
        }

        //装载列表数据
        private void GetList()
        {
            MemberAccount ms = new MemberAccount();
            //数据装载         
            ltlview.Text = ms.GetList();
            ms = null;
        }


        //搜索操作
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // The search click rebuilds the list through the same GetList call used on first load.
            this.GetList();
        }

    }
}
