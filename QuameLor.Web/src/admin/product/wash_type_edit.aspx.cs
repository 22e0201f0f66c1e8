/*
 * Admin editor for a wash type. On first load with a positive id, it fills the form from the
 * stored record, keeps the record's ID and icon path in ViewState, and then attaches client-side
 * checks. Saving builds a model from the form and optionally uploads a new icon. It then updates
 * the record when ViewState holds an ID, or adds a new one otherwise, and reports the outcome in
 * pnlMsg.
 */
namespace QuameLor.Web.admin.product {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using QuameLor.Common.Common;
    using QuameLor.Web.UI;
    using QuameLor.Model.Product;
    using QuameLor.BLL.Product;
    using QuameLor.Common.WebPage;

    public class wash_type_edit : System.Web.UI.Page {

        protected void Page_Load (object sender, EventArgs e) {
            if (!this.IsPostBack) {
                // An absent, zero or negative id leaves the form empty, so saving adds a new
                // record.
                if (PageRequest.GetInt("id") > 0) {
                    BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        /// <summary>
        /// 初始化页面控件及辅助信息
        /// </summary>
        private void InitWebControl () {
            QuameLor.Common.WebPage.WebControl.Validate(txtName, "输入该洗涤的名称", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtRemark, "输入该洗涤方式的备注", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtSort, "输入排序数字，越小越靠前", "isint", "数字", "该项必须为数字");

            // Returning the result of CheckForm lets the browser cancel submission when the client
            // checks fail.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        /// <summary>
        /// 绑定需要编辑的信息
        /// </summary>
        protected void BandInfo (int id) {
            BLL.Product.WashType bll = new BLL.Product.WashType();
            Model.Product.WashType model = bll.GetModelByID(id);
            if (model != null) {
                txtName.Text = model.Name;
                txtRemark.Text = model.Remark;
                txtSort.Text = model.Sort.ToString();
                radState.SelectedValue = model.State.ToString();

                // These values survive the postback, so lbtnSave_Click can tell editing from
                // adding and keep the old icon. They are set only when a record was found, so an
                // unknown id falls back to add mode.
                ViewState["IconPath"] = model.IconPath;
                ViewState["ID"] = model.ID.ToString();
            }
        }

        /// <summary>
        /// 保存该信息
        /// </summary>
        protected void lbtnSave_Click (object sender, EventArgs e) {
            try {
                UI.SysParameter para = new UI.SysParameter();
                // Takes the text after the last '/' in PicHttp; for example, "a/b/pics" gives
                // "pics". If there is no '/', LastIndexOf returns -1 and the whole value is used.
                string strdirectory = para.PicHttp.Substring(para.PicHttp.LastIndexOf ('/') + 1);

                BLL.Product.WashType bll = new BLL.Product.WashType();
                Model.Product.WashType model = new Model.Product.WashType();
                model.Name = txtName.Text.Trim();
                model.Remark = txtRemark.Text.Trim();
                // A non-numeric sort value throws here and lands in the outer catch with the
                // generic message.
                model.Sort = Convert.ToInt32(txtSort.Text.Trim());
                model.State = Convert.ToInt32(radState.SelectedValue);

                string strPath = string.Empty;
                if (fuIconPath.HasFile) {
                    UploadFile upFile = new UploadFile();
                    // Only .gif and .jpg files within the configured length limit are accepted,
                    // and they are saved under the washtypefile folder inside strdirectory.
                    upFile.ExtensionLim = ".gif,.jpg";
                    upFile.FileLengthLim = 4000;
                    upFile.PostedFile = fuIconPath;
                    upFile.SavePath = strdirectory + "/washtypefile";
                    if (upFile.Upload()) {
                        // Whether Upload returns false or reports nothing loaded, the upload
                        // message is shown and the method returns before anything is saved.
                        if (upFile.HaveLoad) {
                            // Removing strdirectory makes the stored path relative to that
                            // directory. Replace removes every occurrence, not only the leading
                            // one.
                            strPath = upFile.FilePath.Replace(strdirectory, string.Empty);
                        } else {
                            ltlMsg.Text = "操作失败，" + upFile.Message;
                            pnlMsg.Visible = true;
                            pnlMsg.CssClass = "actionErr";
                            return;
                        }
                    } else {
                        ltlMsg.Text = "操作失败，" + upFile.Message;
                        pnlMsg.Visible = true;
                        pnlMsg.CssClass = "actionErr";
                        return;
                    }
                }
                #region 保存操作
                if (ViewState["ID"] != null) {
                    model.ID = Convert.ToInt32(ViewState["ID"].ToString());
                    if (fuIconPath.HasFile) {
                        model.IconPath = strPath;
                    } else {
                        // With no new file, the icon path loaded at bind time is kept.
                        model.IconPath = ViewState["IconPath"].ToString();
                    }
                    bll.Amend(model);
                } else {
                    // A new record saved without an upload gets an empty icon path.
                    model.IconPath = strPath;
                    bll.Add(model);
                }

                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
                #endregion
            } catch {
                // Every exception in the save path, whether from parsing, uploading or the
                // business layer, ends in this single message.
                ltlMsg.Text = "操作失败，请查看数据格式是否符合要求";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
                return;
            }
        }

        #region 自动生成的代码
        protected LinkButton lbtnSave;
        protected HyperLink returnLink;
        protected Panel pnlMsg;
        protected Literal ltlMsg;
        protected TextBox txtName;
        protected Panel txtNameTip;
        protected FileUpload fuIconPath;
        protected TextBox txtRemark;
        protected Panel txtRemarkTip;
        protected TextBox txtSort;
        protected Panel txtSortTip;
        protected RadioButtonList radState;
        #endregion
    }
}
