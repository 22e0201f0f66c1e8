/*
 * Settings page for one thumbnail size record holding a width and a height. On the first request,
 * GetModel fills both boxes and keeps the record's ID in a hidden field; when no record exists,
 * the boxes stay empty. Save uses that hidden ID to choose between Update and Add. After an Add it
 * writes the new ID back, so the next save updates the record. Failures are caught and shown in
 * the message panel with the error style.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.Common;

namespace QuameLor.Web.admin.systeminfo
{
    public class thumbnaillist_setting : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton btnSave;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.HiddenField txtId;
        protected System.Web.UI.WebControls.TextBox txtThumbnailsWidth;
        protected System.Web.UI.WebControls.Panel txtThumbnailsWidthTip;
        protected System.Web.UI.WebControls.TextBox txtThumbnailsHeight;
        protected System.Web.UI.WebControls.Panel txtThumbnailsHeightTip;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                InitWebControl();
                GetModel();
            }
        }


        private void GetModel()
        {
            ThumbnailListSetting bll = new ThumbnailListSetting();
            QuameLor.Model.SystemInfo.ThumbnailListSetting model = bll.GetModel();

            // With no stored setting, the hidden ID stays empty, which makes the next Save add a
            // record.
            if (model != null)
            {
                this.txtId.Value = model.ID.ToString();
                // Width and height are kept and shown as text exactly as stored.
                this.txtThumbnailsWidth.Text = model.ImgWidth;
                this.txtThumbnailsHeight.Text = model.ImgHeight;
            }
            model = null;
            bll = null;
        }

        #region 初始化表单元素
        private void InitWebControl()
        {
            // Both boxes carry an integer rule and hints; the check itself runs in the browser
            // through CheckForm.
            WebControl.Validate(this.txtThumbnailsWidth, "生成缩略图的宽度，必须为整数", "isint", "必填", "该项为必填项，且必须为数字");
            WebControl.Validate(this.txtThumbnailsHeight, "生成缩略图的高度，必须为整数", "isint", "必填", "该项为必填项，且必须为数字");
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        #endregion

        private void Save()
        {
            QuameLor.Model.SystemInfo.ThumbnailListSetting model = new QuameLor.Model.SystemInfo.ThumbnailListSetting();
            ThumbnailListSetting bll = new ThumbnailListSetting();
            try
            {
                // The typed text is saved as is; nothing here converts or range-checks it.
                model.ImgWidth = this.txtThumbnailsWidth.Text;
                model.ImgHeight = this.txtThumbnailsHeight.Text;
                model.ID = StringHelper.StringToInt(this.txtId.Value);
                // Only a positive ID from the hidden field updates the loaded record; any other
                // value is handled as a first-time save.
                if (model.ID > 0)
                {
                    bll.Update(model);
                }
                else
                {
                    // Add's return value becomes the hidden ID. Pressing save again without
                    // reloading then takes the Update branch instead of adding a second record.
                    this.txtId.Value = bll.Add(model).ToString();
                }
                this.ltlMsg.Text = "设置成功！";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            catch (Exception ex)
            {
                // Any exception from the save is caught, and its full text is appended to the
                // failure message under the error style.
                this.ltlMsg.Text = "设置失败！<br>" + ex.ToString();
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
            finally
            {
                model = null;
                bll = null;
            }
        }
        protected void btnSave_Click1(object sender, EventArgs e)
        {
            Save();
        }
    }
}
