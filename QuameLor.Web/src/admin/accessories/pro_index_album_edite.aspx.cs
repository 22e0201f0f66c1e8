/*
 * An admin form for creating or editing one product index album record (name, sort order, state
 * and a cover picture). On the first request, a positive "id" query value loads the record into
 * the controls and stores its ID and cover path in ViewState. Save then copies the form into the
 * model, uploads a new cover if a file was chosen, and either updates the record (ID in ViewState)
 * or adds it. The ViewState entries are what carry edit mode and the old cover across the
 * postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL;
using QuameLor.Common;
using QuameLor.Model;
using QuameLor.Web.UI;
using QuameLor.BLL.Accessories;
using QuameLor.Model.Accessories;
using QuameLor.Common.WebPage;

namespace QuameLor.Web.admin.accessories
{
    public partial class pro_index_album_edite : System.Web.UI.Page
    {
        QuameLor.BLL.Accessories.ProIndexAlbum bll = new QuameLor.BLL.Accessories.ProIndexAlbum();
        /// <summary>
        /// Each request gets a new page, so during Save this model carries no ID until one is
        /// copied from ViewState.
        /// </summary>
        QuameLor.Model.Accessories.ProIndexAlbum model = new QuameLor.Model.Accessories.ProIndexAlbum();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request stops a postback from overwriting the user's
            // input.
            if (!IsPostBack)
            {
                // A positive id means edit mode; without it the page adds a new album.
                if (PageRequest.GetInt("id") > 0)
                {
                    BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        //初始化前台验证及选择状态
        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.Validate(txtName, "输入期刊的名称,3-20个字", "isnull_3_20", "选填", "该项为选填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtSort, "请选择优先级，数字越大排序越靠后", "isint", "数字", "该项必须为数字类型");
            // A false result from CheckForm keeps the browser from posting the form.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        //保存数据
        protected void Save()
        {
            string PicUrl = string.Empty;
            model.albumname = txtName.Text.Trim();
            // Throws on empty or non-numeric text; the integer rule is enforced only in the
            // browser.
            model.sort = Convert.ToInt32(txtSort.Text);
            model.state = Convert.ToInt32(rabState.SelectedValue);
            if (fuPicUrl.HasFile)
            {
                QuameLor.Common.Common.UploadFile upload = new QuameLor.Common.Common.UploadFile();//实例逻辑类
                upload.ExtensionLim = ".gif,.jpg,.jpeg,.dmp";//后缀
                upload.FileLengthLim = 4000;//大小控制
                upload.PostedFile = fuPicUrl;//参数赋值
                // The cover goes to a fixed relative folder, unlike the index ad page, which
                // derives its folder from PicHttp.
                upload.SavePath = "uploadfiles/proindex";//保存路径
                // If the upload fails, the message is shown and the method returns, so no record
                // is added or changed.
                if (upload.Upload())
                {
                    if (upload.HaveLoad) //判断是否选择了文件
                    {
                        PicUrl = upload.FilePath;
                    }
                }
                else
                {
                    ltlMsg.Text = "操作失败，" + upload.Message;
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                    return;
                }
            }
            // Empty when no file was chosen; an edit then restores the earlier cover from
            // ViewState.
            model.firstpic = PicUrl;//图片
            // The ID exists only when BandInfo ran on the first request.
            if (this.ViewState["ID"] != null)
            {
                model.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                if (!fuPicUrl.HasFile)//如果没有选择文件则获取原先的文件路径不变
                {
                    model.firstpic = this.ViewState["picUrl"].ToString();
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

        //绑定原有信息
        protected void BandInfo(int id)
        {
            //读取编辑对象
            SysParameter sp = new SysParameter();
            // The loaded record replaces the field's model and feeds the controls and ViewState
            // below.
            model = bll.GetModelByID(id);
            Image1.Visible = true;
            // The site prefix from SysParameter is prepended to the stored relative path to show
            // the current cover.
            Image1.ImageUrl = sp.DummyPaht + model.firstpic;

            txtName.Text = model.albumname;
            txtSort.Text = model.sort.ToString();
            rabState.SelectedValue = model.state.ToString();
            // Lets a later save without a new file keep this cover.
            this.ViewState["picUrl"] = model.firstpic.ToString();
            this.ViewState["ID"] = model.ID.ToString();
        }

        #region 按钮事件
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // Posts back and saves; Page_Load does not rebind on postback.
            Save();
        }
        #endregion
    }
}
