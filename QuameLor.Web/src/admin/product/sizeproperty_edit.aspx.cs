/*
 * Adds or edits one size property, which has a name, a sort order and a state. On the first
 * request, an id query value greater than zero loads the record and stores its ID in view state.
 * The save then amends when that ID is present and adds a new record otherwise. Validation
 * attributes and the client form check are attached on every request.
 */
using System;

namespace QuameLor.Web.admin.product 
{
	/// <summary>
	///sizeproperty_edit 的摘要说明。
	/// </summary>
	public partial class sizeproperty_edit : System.Web.UI.Page
	{
		
		protected void Page_Load(object sender, EventArgs e)
        {
            // With no positive id, the form starts empty, and saving adds a new record.
            if (!IsPostBack && (Common.WebPage.PageRequest.GetInt("id") > 0))
            {
                BandInfo(Common.WebPage.PageRequest.GetInt("id"));
            }

            // Runs on every request, postbacks included, so the validation hooks and the onsubmit
            // handler are always present.
            InitWebControl();
        }

        #region 初始化节点控件

        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.Validate(
                this.txtName, 
                "输入尺码属性名称","isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(
               this.txtSort,
               "输入排序数字，越小越靠前", "isint", "数字", "该项必须为数字");
            // Submission depends on the client-side CheckForm result.
            this.Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        #endregion

        #region  绑定基本信息
        /// <summary>
        /// 绑定基本信息
        /// </summary>
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Product.ProSizeProperty sbll = new QuameLor.BLL.Product.ProSizeProperty();
            QuameLor.Model.Product.ProSizeProperty model = sbll.GetModelByID(id);
            if (null != model)
            {
                this.txtName.Text = model.Name.ToString();
                this.txtSort.Text = model.Sort.ToString();
                // This stored ID is what makes lbtnSave_Click amend instead of add.
                this.ViewState["ID"] = model.ID.ToString();

                this.radState.SelectedValue = model.State.ToString();
            }
        }
        #endregion

        #region 按钮事件
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                QuameLor.BLL.Product.ProSizeProperty bll = new QuameLor.BLL.Product.ProSizeProperty();
                QuameLor.Model.Product.ProSizeProperty model = new QuameLor.Model.Product.ProSizeProperty();
                // Cid comes from the raw posted field named cid, not from a server control.
                model.Cid = Common.WebPage.PageRequest.GetFormInt("cid");
                model.Name = txtName.Text.Trim().ToString();
                // Non-numeric sort text makes Convert.ToInt32 throw; the catch then shows the
                // data-format message.
                model.Sort = Convert.ToInt32(this.txtSort.Text.Trim().ToString());
                model.State = Convert.ToInt32(this.radState.SelectedValue.ToString());

                // An ID in view state means edit mode and comes only from BandInfo; without it, a
                // new record is added.
                if (null != this.ViewState["ID"])
                {
                    model.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                    bll.Amend(model);
                }
                else
                {
                    bll.Add(model);
                }
                this.ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }

            catch
            {
                ltlMsg.Text = "操作失败，请查看数据格式是否符合要求";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
        }
        #endregion
	
	}
}
