/*
 * Edits the single thumbnail and watermark settings record used for generated images. The first
 * request registers integer and required-field checks and fills the form from the one record the
 * business layer returns, with no id taken from the query string. Saving runs the watermark upload
 * first, and only after it succeeds are the fields copied into a model and then added or updated,
 * depending on the hidden id. The watermark path sits in two controls: an image preview and a
 * hidden field. Save persists only the hidden field, so an already stored path survives a save in
 * which no new file was chosen.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.BLL.SystemInfo;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.admin.systeminfo
{
    public partial class thumbnails_setting : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback the posted values must stay, so loading and validator setup happen
            // only on the first request.
            if (!Page.IsPostBack)
            {
                InitWebControl();
                GetModel();
            }
        }

        #region 获取实体
        private void GetModel()
        {
            // GetModel takes no key, so this page always edits the one settings record it returns.
            // A null result leaves the form as rendered.
            ThumbnailsSetting bll = new ThumbnailsSetting();
            QuameLor.Model.SystemInfo.ThumbnailsSetting model = bll.GetModel();
            if (model != null)
            {
                this.txtId.Value = model.Id.ToString();
                this.txtThumbnailsWidth.Text = model.ThumbnailsWidth;
                this.txtThumbnailsHeight.Text = model.ThumbnailsHeight;
                this.txtImageWidth.Text = model.ImageWidth;
                this.txtImageHeight.Text = model.ImageHeight;
                // Setting SelectedValue only works when the stored Type matches one of the list's
                // item values. The same applies to the position dropdown below.
                this.ckbType.SelectedValue = model.Type;
                this.txtWatermarkPicturePathImg.ImageUrl = model.WatermarkPicturePath;
                // The hidden field keeps the current path across postbacks. It is the value Save
                // writes, whether or not a new file is uploaded.
                this.txtWatermarkPicturePathUrl.Value = model.WatermarkPicturePath;
                this.txtCharacters.Text = model.Characters;
                this.txtImgTransparent.Text = model.ImgTransparent;
                // CharTransparent is an int on the model while the other numeric settings are
                // strings, so only this one needs ToString.
                this.txtCharTransparent.Text = model.CharTransparent.ToString();
                this.ddlWatermarkPosition.SelectedValue = model.WatermarkPosition;

            }
            model = null;
            bll = null;
        }
        #endregion

        #region 初始化控件
        private void InitWebControl()
        {
            Common.WebPage.WebControl.Validate(this.txtThumbnailsWidth, "生成缩略图的宽度，必须为整数", "isint", "必填", "该项为必填项，且必须为数字");
            Common.WebPage.WebControl.Validate(this.txtThumbnailsHeight, "生成缩略图的高度，必须为整数", "isint", "必填", "该项为必填项，且必须为数字");
            Common.WebPage.WebControl.Validate(this.txtImageWidth, "生成商品详细图的高度，必须为整数", "isint", "必填", "该项为必填项，且必须为数字");
            Common.WebPage.WebControl.Validate(this.txtImageHeight, "生成商品详细图的高度，必须为整数", "isint", "必填", "该项为必填项，且必须为数字");
            // The tip text gives the 0–100 range, but the rule passed here is isint.
            Common.WebPage.WebControl.Validate(this.txtImgTransparent, "生成图片水印时，水印的透明度，该数值为0~100，0表示不透明，100表示完全透明", "isint", "必填", "该项为必填项，且必须为数字");
            Common.WebPage.WebControl.Validate(this.txtCharTransparent, "生成文字水印时，水印的透明度，该数值为0~100，0表示不透明，100表示完全透明", "isint", "必填", "该项为必填项，且必须为数字");
            //翻选文件类型如果是为图片类型时，不能触发Ajax提交到服务器
            this.txtWatermarkPicturePath.Attributes.Add("onchange", "ShowImg(this);");
            Common.WebPage.WebControl.Validate(this.txtCharacters, "选择水印为文字类型时，在此处填写水印的文字", "isnull", "必填", "该项为必填项");
            // A false result from CheckForm cancels the submit, so none of the server code below
            // runs for a form that fails those checks.
            this.Form.Attributes.Add("onsubmit", "return CheckForm()");

        }
        #endregion

        #region 按钮
        /// <summary>
        /// Save performs the upload before anything else, so pressing this button always tries to
        /// store a chosen file.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
        #endregion

        #region 上传图片
        /// <summary>
        /// Configures the uploader with an extension whitelist, a length limit of 100 and a target
        /// folder, and returns the upload result that Save uses as its gate. When a file was stored
        /// (HaveLoad), both the preview and the hidden field take its new path. When nothing was
        /// stored, the preview is restored from the hidden field, because otherwise it would lose
        /// its image after the postback.
        /// </summary>
        bool UploadFile()
        {
            Common.Common.UploadFile upFile = new Common.Common.UploadFile();
            upFile.PostedFile = txtWatermarkPicturePath;
            upFile.ExtensionLim = ".gif,.jpg,.png";
            upFile.FileLengthLim = 100;
            upFile.SavePath = "/uploadfiles/product/thumbnail";
            bool result = upFile.Upload();
            if (upFile.Upload())
            {
                if (upFile.HaveLoad)
                {
                    txtWatermarkPicturePathImg.ImageUrl = upFile.FilePath;
                    txtWatermarkPicturePathUrl.Value = upFile.FilePath;
                }
                else
                    txtWatermarkPicturePathImg.ImageUrl = txtWatermarkPicturePathUrl.Value;
            }
            else
            {
                // The msgError class on the tip panel is the only feedback for a rejected upload.
                // Save then skips the database write entirely.
                txtWatermarkPicturePathTip.CssClass = "msgError";
            }
            return result;
        }

        #endregion
        #region 保存数据
        private void Save()
        {
            // A failed upload leaves every setting unchanged, even fields that are valid.
            if (UploadFile())
            {
                QuameLor.Model.SystemInfo.ThumbnailsSetting model = new QuameLor.Model.SystemInfo.ThumbnailsSetting();
                ThumbnailsSetting bll = new ThumbnailsSetting();
                try
                {
                    model.ThumbnailsWidth = this.txtThumbnailsWidth.Text;
                    model.ThumbnailsHeight = this.txtThumbnailsHeight.Text;
                    model.ImageWidth = this.txtImageWidth.Text;
                    model.ImageHeight = this.txtImageHeight.Text;
                    model.Type = this.ckbType.SelectedValue;
                    // The path comes from the hidden field, not from the uploader, so a save
                    // without a new file keeps the stored watermark.
                    model.WatermarkPicturePath = txtWatermarkPicturePathUrl.Value;
                    model.Characters = this.txtCharacters.Text;
                    model.ImgTransparent = this.txtImgTransparent.Text;
                    // int.Parse throws FormatException on text that is not an integer, and the
                    // catch below reports that as a failed save.
                    model.CharTransparent = int.Parse(this.txtCharTransparent.Text);
                    model.WatermarkPosition = this.ddlWatermarkPosition.SelectedValue;
                    model.Id = StringHelper.StringToInt(txtId.Value);
                    // The hidden id loaded by GetModel decides between Update and Add. The id
                    // returned by Add is kept so that later saves update.
                    if (model.Id > 0)
                    {
                        bll.Update(model);
                    }
                    else
                    {
                        this.txtId.Value = bll.Add(model).ToString();
                    }

                    ltlMsg.Text = "设置成功！";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";

                }
                catch (Exception ex)
                {
                    ltlMsg.Text = "设置失败！<br>" + ex.ToString();
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
                finally
                {
                    model = null;
                    bll = null;
                }
            }
        }
        #endregion
    }
}
