/*
 * Edits or creates a gift group: a name, a sort number, a state and a list of product classes
 * whose ids are stored as one comma-separated Groupcid string. When an id is in the query string,
 * the first request loads the group and fills DropDownList1 with its classes. ButInsert and
 * ButDelete then add or remove classes in that list, and LinkButton1_Click saves the whole list. A
 * group id kept in view state decides whether saving amends the existing record or adds a new one.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.Common;
using QuameLor.BLL;
using QuameLor.BLL.Product;
using QuameLor.Model;
using System.Web.UI.HtmlControls;
using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.product
{
    public partial class product_giftgroup_edit : System.Web.UI.Page
    {
        #region 创建版
        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading happens only on the first request with a positive id, so postbacks keep the
            // user's edits to the list and fields.
            if (!IsPostBack && PageRequest.GetInt("id") > 0)
            {
                BandInfo(PageRequest.GetInt("id"));
            }
            //设置控件属性
            InitWebControl();
        }

        /// <summary>
        /// 设置控件属性
        /// </summary>
        private void InitWebControl()
        {
            //验证控件
            WebControl.Validate(txtName, "输入礼包名称", "isnull", "必填", "该项为必填项");
            // InitWebControl runs on every request, and the save button calls CheckForm on the
            // client before posting.
            WebControl.Validate(txtSort, "输入排序数字，越小越靠前", "isint", "数字", "该项必须为数字");
            LinkButton1.OnClientClick = "return CheckForm()";
        }
        #endregion

        #region 绑定信息
        protected void BandInfo(int id)
        {
            ProGiftGroup pgg = new ProGiftGroup();
            QuameLor.Model.Product.ProGiftGroup m = pgg.GetModelByID(id);
            if (m != null)
            {
                Productclass pc = new Productclass();
                QuameLor.Model.Product.Productclass model = new QuameLor.Model.Product.Productclass();
                // Groupcid may end with a comma, which is trimmed before the class lookup. Each
                // returned row supplies the shown name and the cid value.
                DataTable dt = pc.GetPartData(m.Groupcid.ToString().TrimEnd(','));
                DropDownList1.DataSource = dt;
                DropDownList1.DataTextField = "name";
                DropDownList1.DataValueField = "cid";
                DropDownList1.DataBind();

                txtNameCid.Text = "";
                txtName.Text = m.GroupName.ToString();
                txtSort.Text = m.Sort.ToString();
                // ViewState["ID"] is what turns a later save into an amend instead of an add.
                ViewState["ID"] = m.id.ToString();
                ViewState["pid"] = m.Groupcid.ToString();
                radState.SelectedValue = m.State.ToString(); ;             
               
            }
        }
        #endregion

        #region 服务器按钮事件
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            string cid="";            
            ProGiftGroup pgg = new ProGiftGroup();
            QuameLor.Model.Product.ProGiftGroup m = new QuameLor.Model.Product.ProGiftGroup();
            // Every item in the list is included, not only the selected one; e.g. items with
            // values 4 and 9 give "4,9".
            for (int i = 0; i < DropDownList1.Items.Count; i++)
            {
                 cid=cid+DropDownList1.Items[i].Value.ToString()+",";
            }
            if(cid.TrimEnd(',').ToString().Trim()!="")
            {
                m.Groupcid=cid.TrimEnd(',').ToString().Trim();
            }
            else
            {
                Script.AlertAndGoBack("礼品包组不能为空！");
                // Response.End stops the page here, so an empty list is never saved.
                Response.End();
            }
            m.GroupName=txtName.Text.Trim().ToString();
            // Sort must be an integer; Convert.ToInt32 throws on any other text.
            m.Sort=Convert.ToInt32(txtSort.Text.Trim().ToString());
            m.State=Convert.ToInt32(radState.SelectedValue.ToString());
            if (ViewState["ID"] != null)
            {
                m.id = Convert.ToInt32(ViewState["ID"].ToString());
                pgg.Amend(m);
                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            else
            {
                pgg.Add(m);
                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
        }

        protected void ButDelete_Click(object sender, EventArgs e)
        {
            // The count check matters because an empty list has no selected item to remove.
            if (DropDownList1.Items.Count != 0)
            {
                DropDownList1.Items.RemoveAt(Convert.ToInt32(DropDownList1.SelectedIndex.ToString()));
            }
        }

        protected void ButInsert_Click(object sender, EventArgs e)
        {
            Productclass pc = new Productclass();
            QuameLor.Model.Product.Productclass model=new QuameLor.Model.Product.Productclass();
            // hfid holds the class id picked on the page; a blank value adds nothing.
            if(hfid.Value.Trim().ToString()!="")
            {
                DataTable dt = pc.GetPartData(hfid.Value.Trim().ToString());
                ListItem li = new ListItem();
                // Only the first row returned for the id supplies the item's text.
                li.Text = dt.Rows[0]["name"].ToString();
                li.Value = hfid.Value.Trim().ToString();
                DropDownList1.Items.Add(li);
                // Clearing hfid means the next insert needs a fresh pick.
                hfid.Value = "";
            }
            else
            {
            }
        }
        #endregion
    }
}
