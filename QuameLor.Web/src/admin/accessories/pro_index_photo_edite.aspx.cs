/*
 * Add-or-edit form for a picture record tied to an album, with name, link URL, sort order, state
 * and an uploaded image. On first load the album dropdown is bound. If the query id is above 0,
 * that record is then loaded into the controls, and its ID and picture path are kept in ViewState;
 * after that the client-side checks are attached. Clicking save builds the model from the controls
 * and uploads a new picture if one was chosen. It then calls Amend when ViewState holds an ID and
 * Add otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.Web.UI;
using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.accessories
{
    public class pro_index_photo_edite : System.Web.UI.Page
    {
        protected LinkButton lbtnSave;
        protected HyperLink returnLink;
        protected Panel pnlMsg;
        protected Literal ltlMsg;
        protected DropDownList ddlAlbum;
        protected TextBox txtName;
        protected Panel txtNameTip;
        protected TextBox txtLinkUrl;
        protected Panel txtLinkUrlTip;
        protected FileUpload fuPicUrl;
        protected System.Web.UI.WebControls.Image Image1;
        protected RadioButtonList rabState;
        protected TextBox txtSort;
        protected Panel txtSortTip;

        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                BindAlbum();
                // BindAlbum has to run first, so that ddlAlbum already has items when BandInfo
                // sets SelectedValue.
                if (PageRequest.GetInt("id") > 0)
                {
                    BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        //实例化业务处理层
        QuameLor.BLL.Accessories.ProductIndexPhoto bll = new QuameLor.BLL.Accessories.ProductIndexPhoto();
        //实例化模型处理层
        QuameLor.Model.Accessories.ProductIndexPhoto model = new QuameLor.Model.Accessories.ProductIndexPhoto();

        /// <summary>
        /// 初始化网页控件
        /// </summary>
        private void InitWebControl()
        {
            // Each call attaches a tip, a rule and messages to a text box. The form's onsubmit
            // then returns CheckForm(), so the post is cancelled when that returns false.
            WebControl.Validate(txtLinkUrl, "输入链接到的地址,以 http://开头,无链接地址请填写#", "no", "选填", "该项为选填项");
            WebControl.Validate(txtName, "输入期刊的名称,3-20个字", "isnull_3_20", "选填", "该项为选填项");
            WebControl.Validate(txtSort, "请选择优先级，数字越大排序越靠后", "isint", "数字", "该项必须为数字类型");
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected void Save()
        {
            string filepath = string.Empty;
            // If no albums were bound, SelectedValue is empty and Convert.ToInt32 throws
            // FormatException.
            model.albumId = Convert.ToInt32(ddlAlbum.SelectedValue);
            model.name = txtName.Text.Trim();
            model.linkurl = txtLinkUrl.Text.Trim();
            // A non-numeric sort value throws here; the client-side isint rule is the only check
            // before this point.
            model.sort = Convert.ToInt32(txtSort.Text);
            model.state = Convert.ToInt32(rabState.SelectedValue);
            // picurl2 is cleared on every save, whether adding or editing.
            model.picurl2 = string.Empty;
            if (fuPicUrl.HasFile)
            {
                QuameLor.Common.Common.UploadFile upimg = new QuameLor.Common.Common.UploadFile();
                upimg.ExtensionLim = ".gif,.jpg,.jpeg,.dmp";
                upimg.FileLengthLim = 4000;
                upimg.PostedFile = fuPicUrl;
                upimg.SavePath = "uploadfiles/proindex";
                // If the upload fails, its message is shown and the method returns before any
                // database write. If it succeeds but HaveLoad is false, filepath stays empty.
                if (upimg.Upload())
                {
                    if (upimg.HaveLoad)
                    {
                        filepath = upimg.FilePath;

                    }
                }
                else
                {
                    ltlMsg.Text = "操作失败，" + upimg.Message;
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                    return;
                }
            }
            model.picurl = filepath;
            // ViewState ID is set only by BandInfo, so its presence marks an edit. After an Add it
            // is still unset, so a second save on the same page adds another record.
            if (this.ViewState["ID"] != null)
            {
                model.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                // When editing without a new file, the stored path from ViewState is kept, so
                // leaving the upload empty does not clear the picture.
                if (!fuPicUrl.HasFile)
                {
                    model.picurl = this.ViewState["picUrl"].ToString();
                }
                bll.Amend(model);
                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            else
            {
                bll.Add(model);
                ltlMsg.Text = "操作成功，已添加该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="id"></param>
        protected void BandInfo(int id)
        {
            SysParameter sp = new SysParameter();
            model = bll.GetModelByID(id);
            Image1.Visible = true;
            // The preview URL is the configured path prefix joined with the stored relative
            // picture path.
            Image1.ImageUrl = sp.DummyPaht + model.picurl;
            ddlAlbum.SelectedValue = model.albumId.ToString();
            txtLinkUrl.Text = model.linkurl;
            txtName.Text = model.name;
            txtSort.Text = model.sort.ToString();
            rabState.SelectedValue = model.state.ToString();
            // These values survive postbacks so that Save can tell an edit from an add and can
            // keep the old picture.
            this.ViewState["picUrl"] = model.picurl.ToString();
            this.ViewState["ID"] = model.ID.ToString();
        }


        /// <summary>
        /// 绑定相册
        /// </summary>
        protected void BindAlbum()
        {
            var albumbll = new QuameLor.BLL.Accessories.ProIndexAlbum();
            var lists = albumbll.GetAll();
            // With no albums the dropdown is left unbound and stays empty.
            if (lists.Count > 0)
            {
                ddlAlbum.DataSource = lists;
                ddlAlbum.DataValueField = "ID";
                ddlAlbum.DataTextField = "albumname";
                ddlAlbum.DataBind();
            }
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
    }
}
