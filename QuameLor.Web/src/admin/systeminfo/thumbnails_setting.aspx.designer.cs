namespace QuameLor.Web.admin.systeminfo
{
    public partial class thumbnails_setting
    {
        protected global::System.Web.UI.WebControls.LinkButton btnSave;

        protected global::System.Web.UI.WebControls.Panel pnlMsg;

        protected global::System.Web.UI.WebControls.Literal ltlMsg;

        protected global::System.Web.UI.WebControls.HiddenField txtId;

        protected global::System.Web.UI.WebControls.TextBox txtThumbnailsWidth;

        protected global::System.Web.UI.WebControls.Panel txtThumbnailsWidthTip;

        protected global::System.Web.UI.WebControls.TextBox txtThumbnailsHeight;

        protected global::System.Web.UI.WebControls.Panel txtThumbnailsHeightTip;

        protected global::System.Web.UI.WebControls.TextBox txtImageWidth;

        protected global::System.Web.UI.WebControls.Panel txtImageWidthTip;

        protected global::System.Web.UI.WebControls.TextBox txtImageHeight;

        protected global::System.Web.UI.WebControls.Panel txtImageHeightTip;

        protected global::System.Web.UI.WebControls.RadioButtonList ckbType;

        protected global::System.Web.UI.WebControls.TextBox txtImgTransparent;

        protected global::System.Web.UI.WebControls.Panel txtImgTransparentTip;

        protected global::System.Web.UI.WebControls.TextBox txtCharTransparent;

        protected global::System.Web.UI.WebControls.Panel txtCharTransparentTip;

        protected global::System.Web.UI.WebControls.Image txtWatermarkPicturePathImg;

        protected global::System.Web.UI.WebControls.HiddenField txtWatermarkPicturePathUrl;

        protected global::System.Web.UI.WebControls.FileUpload txtWatermarkPicturePath;

        protected global::System.Web.UI.WebControls.Panel txtWatermarkPicturePathTip;

        protected global::System.Web.UI.WebControls.TextBox txtCharacters;

        protected global::System.Web.UI.WebControls.Panel txtCharactersTip;

        protected global::System.Web.UI.WebControls.DropDownList ddlWatermarkPosition;
    }
}
