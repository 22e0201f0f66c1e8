/*
 * Lists bank accounts for administration. On first load, a form post carrying Option and id
 * deletes one account or a comma-separated set, then ends the response without rendering.
 * Otherwise the page fills the publisher-type dropdown and renders a table of all accounts with a
 * paging toolbar. For each row, GetName resolves the publisher type and PutMemberOut resolves the
 * publisher, each with its own lookup.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Model.SystemInfo;
using QuameLor.BLL.SystemInfo;
using QuameLor.BLL.Admin;
using QuameLor.Model.Member;
using QuameLor.BLL.Member;
using QuameLor.TemplateAction;

namespace QuameLor.Web.admin.systeminfo
{
    public partial class bank_list : System.Web.UI.Page
    {
        /// <summary>
        /// One business-layer instance is shared by the delete handling and GetList within a
        /// request.
        /// </summary>
        private BLL.SystemInfo.BankAccount bankBll = new BLL.SystemInfo.BankAccount();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Deletes are handled only when the request is not a postback, so they must be posted
            // without the page's postback fields.
            if (!IsPostBack)
            {
                // Runs before the branch, so the dropdown is filled even for delete requests.
                InitWebControl();
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != "")
                {
                    string option = Request["Option"].Trim();
                    string ids = PageRequest.GetFormString("id");
                    if (option == "del")
                    {
                        // A single delete needs an integer id; any other value makes
                        // Convert.ToInt32 throw.
                        bankBll.Delete(Convert.ToInt32(ids));
                    }
                    if (option == "delAll")
                    {
                        // For delAll, only the parts that parse as integers are passed on. If none
                        // are valid, DeleteAll is not called at all.
                        string idList = JoinIds(ids);
                        if (idList != string.Empty)
                        {
                            bankBll.DeleteAll(idList);
                        }
                    }
                    // Ends the response so that a delete request gets no page markup back.
                    Response.End();
                }
                else
                {
                    litBank.Text = GetList();
                }
            }
        }

        /// <summary>
        /// Example: "4, 9,x" gives "4,9", and an input with no numbers gives an empty string, which
        /// the caller treats as nothing to delete.
        /// </summary>
        private static string JoinIds(string value)
        {
            System.Text.StringBuilder list = new System.Text.StringBuilder();
            foreach (string part in value.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    list.Append(list.Length > 0 ? "," : "").Append(id);
                }
            }
            return list.ToString();
        }

        public string GetList()
        {
            QuameLor.Common.WebPage.Table ta = new QuameLor.Common.WebPage.Table();
            DataByPage dp = bankBll.GetAllList();
            ta.AddHeadCol("", "<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" /><label for=\"chkAll\">全选</label>");
            ta.AddHeadCol("", "Logo");
            ta.AddHeadCol("", "帐户名称");
            ta.AddHeadCol("", "开户行");
            ta.AddHeadCol("", "发布类型");
            ta.AddHeadCol("", "发布人");
            ta.AddHeadCol("", "帐户");
            ta.AddHeadCol("", "权重");
            ta.AddHeadCol("", "状态");
            ta.AddHeadCol("", "常规操作");
            ta.AddRow();//添加行
            using (SqlDataReader dr = dp.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                        // The checkbox value is the bank id, so the client can collect the checked
                        // ids for delAll.
                        ta.AddCol("<input id=\"cbTm\"  type=\"checkbox\" value=" + dr["bank_id"] + " />");
                        ta.AddCol("<img src='/" + HttpUtility.HtmlEncode(dr["bank_icon"].ToString()) + "' width=\"100\" height=\"48\"  />");
                        ta.AddCol(HttpUtility.HtmlEncode(dr["bank_name"].ToString()));
                        ta.AddCol(HttpUtility.HtmlEncode(dr["bank_bankac"].ToString()));
                        ta.AddCol(HttpUtility.HtmlEncode(GetName(dr["bank_putouttypeid"])));
                        ta.AddCol(PutMemberOut(dr["bank_putouttypeid"], dr["bank_putoutID"]));
                        ta.AddCol(HttpUtility.HtmlEncode(dr["bank_account"].ToString()));
                        ta.AddCol(dr["bank_ordernum"].ToString());
                        // Only a bank_putout value of "1" shows as disabled; any other value shows
                        // the default label.
                        ta.AddCol(dr["bank_putout"].ToString() == "1" ? "禁用" : "默认");
                        ta.AddCol("<a href='bank_edit.aspx?Bank_ID="+dr["bank_id"]+"'>编辑</a>  <a href=\"#\" onclick='Del(" + dr["bank_id"] + ")'> 删除</a>");
                        ta.AddRow();
                    }
            }
            string tab = ta.GetTable() + dp.PageToolBar;
            dp.Dispose(); dp = null;
            return tab;
        }

        //返会名称
        public string GetName(object objId)
        {
            // Starts from the same administrator label that the dropdown uses for value 0.
            string Url = "管理员";
            if (objId != null)
            {
                int id = Convert.ToInt32(objId);
                // A null object or an id of 0 or less keeps the administrator label. A positive id
                // takes the member rank's name when a rank is found.
                if (id > 0)
                {
                    QuameLor.BLL.Member.MemberRank ma = new QuameLor.BLL.Member.MemberRank();
                    QuameLor.Model.Member.MemberRank mad = ma.GetModel(id);
                    if (mad != null)
                    {
                        Url = mad.Name;
                    }
                }
            }
            return Url;
        }

        public string PutMemberOut(object typeId, object id)
        {
            string vName = "";
            if (typeId != null && id != null)
            {
                // Type 0 means the publisher is an administrator, whose name is shown. Any other
                // type looks up a member account and links its UserId.
                if (Convert.ToInt32(typeId) == 0)
                {
                    QuameLor.BLL.Admin.Administrators admin = new QuameLor.BLL.Admin.Administrators();
                    QuameLor.Model.Admin.Administrators a = admin.GetModel(Convert.ToInt32(id));
                    if (a != null)
                    {
                        vName = a.Name;
                    }
                }
                else//等级
                {
                    QuameLor.BLL.Member.MemberAccount ma = new QuameLor.BLL.Member.MemberAccount();
                    QuameLor.Model.Member.MemberAccount mad = ma.GetModel(Convert.ToInt32(id));
                    if (mad != null)
                    {
                        // Returns HTML markup, which is why GetList adds this column without
                        // encoding it.
                        vName = string.Format("<a href='#?Pro_ID={0}'>{1}</a>",id, mad.UserId);
                    }
                }
            }
            return vName;
        }
        //绑定
        private void InitWebControl()
        {
            // The dropdown lists the mx_memberrank rows, and the administrator entry with value 0
            // is added at the end.
            QuameLor.Common.WebPage.WebControl.SetDropDownList(w_l_bank_putouttypeid, "Id", "Name", "mx_memberrank", true);
            w_l_bank_putouttypeid.Items.Add(new ListItem("管理员", "0"));
        }

        protected void btnOk_Click(object sender, EventArgs e)
        {
            // Rebuilds the full list; the filter boxes are not read by GetList.
            litBank.Text = GetList();
        }
    }
}
