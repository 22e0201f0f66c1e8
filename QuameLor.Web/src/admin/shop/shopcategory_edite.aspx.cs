/*
 * Admin form for adding or editing one shop category. On the first request, a positive
 * query-string id makes BandInfo load that category into the form and keep ID, Pid, AddDate and
 * Path in ViewState. InitWebControl then attaches field hints and the submit check. The save
 * button calls Save, which builds a model from the form. A stored ViewState ID means Amend with
 * the kept fields; no stored ID means Add with top-level defaults.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.BLL.Shop;

namespace QuameLor.Web.admin.shop
{
    public class shopcategory_edite : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton lbtnSave;
        protected System.Web.UI.WebControls.HyperLink returnLink;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Panel txtNameTip;
        protected System.Web.UI.WebControls.RadioButtonList rabIsUse;
        protected System.Web.UI.WebControls.TextBox txtSort;
        protected System.Web.UI.WebControls.Panel txtSortTip;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request, so posted edits are not overwritten by the
            // stored values on postback.
            if (!IsPostBack)
            {
                // Only a positive id switches to edit mode; without one, the form starts empty and
                // Save takes the add branch.
                if (PageRequest.GetInt("id") > 0)
                {
                    this.BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        #region 初始化表单元素
        private void InitWebControl()
        {
            WebControl.Validate(this.txtName, "输入类别的名称", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtSort, "请选择类别优先级，数字越大排序越靠后", "isint", "数字", "该项必须为数字类型");
            // The browser runs CheckForm before posting, and a false return stops the submit.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        #region 保存并生成页面


        /// <summary>
        /// 按扭保存
        /// </summary>
        protected void Save()
        {
            ShopCategory bll = new ShopCategory();
            QuameLor.Model.Shop.ShopCategory model = new QuameLor.Model.Shop.ShopCategory();

            model.Name = this.txtName.Text.Trim();
            // Convert.ToInt32 throws on text that is not a whole number, such as "abc" or an empty
            // box, so Sort must hold digits like "3".
            model.Sort = Convert.ToInt32(txtSort.Text);
            model.IsUse = Convert.ToInt32(this.rabIsUse.SelectedValue);

            // Only BandInfo sets ViewState["ID"], and it travels with the page across postbacks,
            // so its presence marks edit mode.
            if (this.ViewState["ID"] != null) //修改模式，执行修改操作
            {
                model.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                // Pid, AddDate and Path have no form fields. They are restored from ViewState so
                // Amend writes back the stored values instead of blanks.
                model.Pid =Convert.ToInt32(this.ViewState["Pid"]);
                model.AddDate = Convert.ToDateTime(this.ViewState["AddDate"].ToString());
                model.Path= this.ViewState["Path"].ToString();
                bll.Amend(model);
                this.ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";

            }
            else//添加模式，执行添加操作
            {
                // A new category becomes top-level (parent 0), stamped with the current time, and
                // given a single-space Path.
                model.Pid = 0;
                model.AddDate = DateTime.Now;
                model.Path = " ";
                bll.Add(model);
                this.ltlMsg.Text = "操作成功，已添加该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }

           
        }
        #endregion


        #region 根据传入的ID绑定信息
        /// <summary>
        /// Values are stored in ViewState as strings, and Save converts them back. A model with a
        /// null Path would throw on Path.ToString().
        /// </summary>
        protected void BandInfo(int id)
        {
            ShopCategory bll = new ShopCategory();
            QuameLor.Model.Shop.ShopCategory model = bll.GetModelByID(id);

            txtName.Text = model.Name;
            txtSort.Text = model.Sort.ToString();
            // SelectedValue must match a list item, so IsUse values such as 0 or 1 need matching
            // items in rabIsUse.
            rabIsUse.SelectedValue = model.IsUse.ToString();
            this.ViewState["ID"] = model.ID.ToString();
            this.ViewState["AddDate"] =model.AddDate.ToString();
            this.ViewState["Pid"] = model.Pid.ToString();
            this.ViewState["Path"] = model.Path.ToString();
        }
        #endregion
        #endregion
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
    }
}
