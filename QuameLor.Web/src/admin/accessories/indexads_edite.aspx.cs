/*
 * An admin form for creating or editing one index ad picture record. On the first request, a
 * positive "id" in the query string loads that record into the controls, and its ID and picture
 * path are kept in ViewState; validation hints are then attached. Saving copies the form into the
 * model and uploads a picture if one was chosen. It updates the record when ViewState holds an ID
 * and adds a new one otherwise. ViewState is the only link between the load and the later save,
 * because each postback builds a fresh page and model.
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
    public partial class indexads_edite : System.Web.UI.Page
    {
        QuameLor.BLL.Accessories.IndexAds bll = new QuameLor.BLL.Accessories.IndexAds();
        /// <summary>
        /// A new page object is built for each request, so on postback this model starts empty and
        /// Save has to take the ID and old picture path from ViewState.
        /// </summary>
        QuameLor.Model.Accessories.IndexAds model = new QuameLor.Model.Accessories.IndexAds();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are bound only on the first request, so a postback keeps what the user
            // typed.
            if (!IsPostBack)
            {
                // A positive id selects edit mode; otherwise the form stays blank for adding.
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
            QuameLor.Common.WebPage.WebControl.Validate(txtName, "输入图片的名称", "no", "选填", "该项为选填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtLinkUrl, "输入图片点击后链接到地址,以http://开头", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtSort, "请选择优先级，数字越大排序越靠后", "isint", "数字", "该项必须为数字类型");
            // The browser runs CheckForm before posting, and a false result cancels the
            // submission.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }

        //保存数据
        protected void Save()
        {
            //实例化系统参数
            SysParameter sp = new SysParameter();
            // Keeps only the text after the last '/', e.g. "a/b/pics" gives "pics"; with no '/'
            // the whole string is kept, since LastIndexOf returns -1 and the start becomes 0.
            string PicPath = sp.PicHttp.Substring(sp.PicHttp.LastIndexOf('/') + 1);
            string PicUrl = string.Empty;
            model.Name = txtName.Text.Trim();
            // Convert.ToInt32 throws on empty or non-numeric text; the "isint" hint is checked
            // only in the browser.
            model.Sort = Convert.ToInt32(txtSort.Text);
            model.State = Convert.ToInt32(rabState.SelectedValue);
            model.linkUrl = txtLinkUrl.Text.Trim();
            if (fuPicUrl.HasFile)
            {
                QuameLor.Common.Common.UploadFile upload = new QuameLor.Common.Common.UploadFile();//实例逻辑类
                upload.ExtensionLim = ".gif,.jpg,.jpeg,.dmp";//后缀
                upload.FileLengthLim = 4000;//大小控制
                upload.PostedFile = fuPicUrl;//参数赋值
                upload.SavePath = PicPath+"/indexads";//保存路径
                // On failure the message is shown and the method returns before anything is
                // written.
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
            // Stays empty when no file was chosen; in edit mode it is replaced below by the stored
            // path.
            model.picUrl = PicUrl;
            // An ID is present only if BandInfo ran on the first request, which means this is an
            // edit.
            if (this.ViewState["ID"] != null)
            {
                model.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                if (!fuPicUrl.HasFile)//如果没有选择文件则获取原先的文件路径不变
                {
                    model.picUrl = this.ViewState["picUrl"].ToString();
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
            // Replaces the field's model with the stored record, whose values fill the controls
            // below.
            model = bll.GetModelByID(id);
            Image1.Visible = true;
            // The stored path is relative and gets the site prefix from SysParameter to form the
            // preview URL.
            Image1.ImageUrl = sp.DummyPaht + model.picUrl;

            txtName.Text = model.Name;
            txtSort.Text = model.Sort.ToString();
            rabState.SelectedValue = model.State.ToString();
            txtLinkUrl.Text = model.linkUrl;
            // Saved for the postback so that an edit without a new file keeps the current picture.
            this.ViewState["picUrl"] = model.picUrl.ToString();
            this.ViewState["ID"] = model.ID.ToString();
        }

        #region 按钮事件
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // Runs on postback, after Page_Load has skipped rebinding.
            Save();
        }
        #endregion
    }
}
