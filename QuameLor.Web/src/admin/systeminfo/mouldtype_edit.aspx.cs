/*
 * Edits one mould-type record that has a name and a description. On the first request the page
 * adds required-field checks. If the query string carries a positive id, it then fills the form
 * from that record. A postback through the link button runs Save, which inserts when the hidden id
 * is not positive and updates otherwise. Save then shows the outcome in the message panel. The
 * hidden txtId keeps the record's identity between postbacks, and after an insert it holds the new
 * id, so saving again on the same page updates that record instead of adding another.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.Common;
using QuameLor.Model.Order;
using QuameLor.BLL.Member;


namespace QuameLor.Web.admin.systeminfo
{
    public partial class mouldtype_edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request. On a postback the controls already hold the
            // user's input, and reloading the record here would overwrite it before Save reads it.
            if (!this.Page.IsPostBack)
            {
                InitWebControl();
                GetModel();
            }
        }

        #region 保存信息
        void Save()
        {
            MouldType bll = new MouldType();
            QuameLor.Model.SystemInfo.MouldType item = new QuameLor.Model.SystemInfo.MouldType();
            try
            {
                item.AddTime = System.DateTime.Now;
                item.Id = StringHelper.StringToInt(txtId.Value);
                item.Name = txtName.Text;
                item.Description = txtDescription.Text;


                // A positive id names an existing record to update; any other value is treated as
                // a new record and goes to Add.
                if (item.Id > 0)
                {
                    bll.Update(item);
                }
                else
                {
                    // The id that Add returns is stored back in the hidden field, so the next save
                    // of this page becomes an update.
                    txtId.Value = bll.Add(item).ToString();
                }

                ltlMsg.Text = "保存成功！";
                pnlMsg.CssClass = "actionOk";
                pnlMsg.Visible = true;

            }
            catch (Exception ex)
            {
                // Any exception from the business layer ends up here and turns the panel into an
                // error message with the exception text.
                ltlMsg.Text = "保存失败:" + ex.ToString();
                pnlMsg.CssClass = "actionErr";
                pnlMsg.Visible = true;
            }
            finally
            {
                bll = null;
                item = null;
            }
        }
        #endregion

        #region 获取实体
        void GetModel()
        {
            int id = PageRequest.GetInt("id");
            // Only a positive id loads a record. Otherwise the blank form serves for creating one.
            if (id > 0)
            {
                MouldType bll = new MouldType();
                QuameLor.Model.SystemInfo.MouldType item = bll.GetModel(id);
                // When no record has this id the controls keep their rendered values.
                if (item != null)
                {
                    this.txtId.Value = item.Id.ToString();
                    this.txtName.Text = item.Name;
                    this.txtDescription.Text = item.Description;

                }
                item = null;
                bll = null;
            }
        }
        #endregion

        #region 初始化页面
        void InitWebControl()
        {
            Common.WebPage.WebControl.Validate(this.txtName, "输入模型类别的名称，您将会在以后的创建模型时使用", "isnull", "必填", "该项为必填项");
            Common.WebPage.WebControl.Validate(this.txtDescription, "输入商品分类的描述作为您以后使用时的一个详细解释", "isnull", "必填", "该项为必填项");
            // Standard HTML submit handling cancels the postback whenever CheckForm returns false,
            // so the checks registered above run in the browser first.
            this.Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        #endregion

        #region 按钮
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Save();
        }
        #endregion

    }
}
