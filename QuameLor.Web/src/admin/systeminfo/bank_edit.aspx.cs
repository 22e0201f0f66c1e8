/*
 * Edits or creates a bank account record in the admin area. On first load it binds the bank list.
 * When the request carries a Bank_ID, it also fills the form from the stored record and keeps the
 * id, icon and publisher fields in ViewState. On submit, Save builds a model from the form and
 * takes the icon from a freshly uploaded, thumbnailed image or from the ViewState copy. It then
 * updates the record if a Bank_ID was kept and adds a new one otherwise, showing the outcome in
 * pnlMsg and ltlMsg styled actionOk or actionErr.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.BLL.SystemInfo;
using QuameLor.Model.SystemInfo;
using System.Collections.Generic;
using QuameLor.Common.Common;
using QuameLor.Web.UI;
using System.Data.SqlClient;
using QuameLor.Model.Admin;

namespace QuameLor.Web.admin.systeminfo
{
    public class bank_edit : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.HyperLink LinkButton2;
        protected System.Web.UI.WebControls.Panel pnlMsg;
        protected System.Web.UI.WebControls.Literal ltlMsg;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Panel txtNameTip;
        protected System.Web.UI.WebControls.DropDownList ddlBankType;
        protected System.Web.UI.WebControls.TextBox txtAccount;
        protected System.Web.UI.WebControls.TextBox txtNumber;
        protected System.Web.UI.WebControls.FileUpload FileUploadBank;
        protected System.Web.UI.WebControls.RadioButtonList rdPutout;
        protected System.Web.UI.WebControls.TextBox txtOrdernum;
        protected System.Web.UI.WebControls.Panel txtOrdernumTip;
        protected System.Web.UI.WebControls.TextBox txtDiagram;

        QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
        /// <summary>
        /// Shared by Page_Load, which reads the record, and by Save, which calls Update or Add.
        /// </summary>
        QuameLor.BLL.SystemInfo.BankAccount bankBll = new QuameLor.BLL.SystemInfo.BankAccount();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Validation hooks and the onsubmit handler are attached only on the first
                // request. BankBind must run before the record is loaded so the stored bank name
                // can be matched against the bound items.
                InitWebControl();

                //绑定银行列表
                BankBind();

                if (Request["Bank_ID"] != null)
                {
                    string Bank_ID = Request["Bank_ID"].ToString();
                    // The id goes into ViewState before the record is looked up, so Save takes the
                    // update path on postback even if no record was found. A non-numeric Bank_ID
                    // makes Convert.ToInt32 throw.
                    this.ViewState["Bank_ID"] = Bank_ID;
                    QuameLor.Model.SystemInfo.BankAccount bankM = bankBll.GetModelById(Convert.ToInt32(Bank_ID));
                    if (bankM != null)
                    {
                        txtName.Text = bankM.Bank_name;
                        // The record stores the bank's display name rather than its ID, so the
                        // item is found by text. Save writes SelectedItem.Text back, which keeps
                        // the two in step.
                        System.Web.UI.WebControls.ListItem bankItem = ddlBankType.Items.FindByText(bankM.Bank_bankac);
                        if (bankItem != null)
                            ddlBankType.SelectedValue = bankItem.Value;
                        else
                            ddlBankType.SelectedItem.Text = bankM.Bank_bankac;
                        txtNumber.Text = bankM.Bank_number;
                        txtOrdernum.Text = bankM.Bank_ordernum.ToString();
                        txtDiagram.Text = bankM.Bank_diagram;
                        rdPutout.SelectedValue = bankM.Bank_putout.ToString();
                        txtAccount.Text = bankM.Bank_account;

                        // These ViewState values exist only when an existing record was loaded.
                        // Save checks for them to keep the original publisher data and icon
                        // instead of the current admin's.
                        this.ViewState["puboutId"] = bankM.Bank_putoutid.ToString();
                        this.ViewState["icon"] = bankM.Bank_icon.ToString();
                        this.ViewState["puboutType"] = bankM.Bank_putouttypeid.ToString();
                        this.ViewState["putoutname"] = bankM.Bank_putoutname.ToString();

                    }
                }
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

            Save();

        }
        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.Validate(txtName, "请填写帐户名称", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtOrdernum, "请填写排序号，数字越大表示权威越重，权重大的排前面", "isint", "必填", "该项为必填项");
            // With this handler the browser submits only when the client function CheckForm
            // returns true.
            this.Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        /// <summary>
        /// 绑定银行列表
        /// </summary>
        protected void BankBind()
        {

            QuameLor.BLL.SystemInfo.BankInfo back = new QuameLor.BLL.SystemInfo.BankInfo();
            // Each BankInfo becomes an item whose text is BankName and whose value is ID.
            List<QuameLor.Model.SystemInfo.BankInfo> list = back.GetAll();
            ddlBankType.DataSource = list;
            ddlBankType.DataTextField = "BankName";
            ddlBankType.DataValueField = "ID";
            ddlBankType.DataBind();

        }
        public void Save()
        {

            QuameLor.Model.Admin.AdminInfo admin = QuameLor.Web.UI.AdministrorManager.Get();
            QuameLor.Model.SystemInfo.BankAccount model = new QuameLor.Model.SystemInfo.BankAccount();

            model.Bank_name = txtName.Text.Trim().ToString();
            model.Bank_bankac = ddlBankType.SelectedItem.Text;
            model.Bank_account = txtAccount.Text.Trim().ToString();
            model.Bank_number = txtNumber.Text.Trim().ToString();
            model.Bank_diagram = txtDiagram.Text.Trim().ToString();
            model.Bank_putout = Convert.ToInt32(rdPutout.SelectedValue);
            // Relies on the client-side integer check; text that is not an integer makes
            // Convert.ToInt32 throw.
            model.Bank_ordernum = Convert.ToInt32(txtOrdernum.Text.Trim().ToString());
            // An edited record keeps its stored publisher, while a new record takes the logged-in
            // admin as publisher with type id 0.
            model.Bank_putoutid = this.ViewState["puboutId"] != null ? Convert.ToInt32(this.ViewState["puboutId"]) : Convert.ToInt32(admin.AdminId);
            model.Bank_putoutname = this.ViewState["putoutname"] != null ? this.ViewState["putoutname"].ToString() : admin.AdminName;
            model.Bank_putouttypeid = this.ViewState["puboutType"] != null ? Convert.ToInt32(this.ViewState["puboutType"]) : 0;

            //得到系统里面的配置
             QuameLor.Web.UI.SysParameter sp = new QuameLor.Web.UI.SysParameter();
            int newHeight = sp.ImagesThumbnailsHeight;
            int newWidth = sp.ImagesThumbnailsWidth;
            // Keeps only the part after the last slash, so a PicHttp of "a/b/pic" gives "pic" and
            // images are saved under "pic/payterrace/bank".
            string staticFilePath = sp.PicHttp.Substring(sp.PicHttp.LastIndexOf('/') + 1);

            //=========文件上传处理
            //处理图片(大图,小图，原图)
            string sourcePath = "";
            string filename = staticFilePath + "/payterrace/bank";
            //处理图片
            QuameLor.Common.Common.UploadProcesedImages ZipImage = new QuameLor.Common.Common.UploadProcesedImages();

            string iconFilepath = string.Empty;
            string iconFilename = string.Empty;
            if (FileUploadBank.HasFile)
            {
                //上传图片
                QuameLor.Common.Common.UploadFile IconFile = new QuameLor.Common.Common.UploadFile();
                IconFile.ExtensionLim = ".gif,.jpg,.jpeg,.bmp";
                IconFile.FileLengthLim = 4000;
                IconFile.PostedFile = FileUploadBank;
                IconFile.SavePath = filename;
                // Upload applies the extension list and length limit set above. On failure its
                // Message is shown and the save stops before the database is touched.
                if (IconFile.Upload())
                {

                    if (IconFile.HaveLoad)
                    {
                        sourcePath = IconFile.FilePath;
                        ZipImage.SourceImagePath = sourcePath;
                        ZipImage.ThumbnailImagePath = filename;
                        ZipImage.ThumbnailImageWidth = newWidth;
                        ZipImage.ThumbnailImageHeight = newHeight;
                        // The thumbnail, sized from the system parameters, is what gets stored:
                        // its FilePath becomes the icon, not the uploaded source.
                        if (ZipImage.ToThumbnailImage())
                        {
                            iconFilename = ZipImage.FilePath;

                        }
                        else
                        {
                            ltlMsg.Text = "操作失败，" + ZipImage.Message;
                            pnlMsg.Visible = true;
                            pnlMsg.CssClass = "actionErr";
                            return;
                        }
                    }

                    ZipImage.SaveWaterMarkImagePath = filename;
                }
                else
                {
                    ltlMsg.Text = "操作失败，" + IconFile.Message;
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                    return;
                }
                model.Bank_icon = iconFilename;
            }
            else
            {
                // Without a new upload, an edit keeps the icon read at load. An add stops with an
                // error because an image is required.
                if (this.ViewState["icon"] != null)
                {
                    model.Bank_icon = this.ViewState["icon"].ToString();
                }
                else
                {
                    ltlMsg.Text = "操作失败，请选择您要上传的图片。";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                    return;
                }
            }

            // An edit reports success once Update returns; an add shows success only when Add
            // returns a value above zero.
            if (this.ViewState["Bank_ID"] != null)
            {
                model.Bank_id = Convert.ToInt32(this.ViewState["Bank_ID"]);
                bankBll.Update(model);
                ltlMsg.Text = "操作成功，已修改该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            else
            {
                int i = bankBll.Add(model);
                if (i > 0)
                {
                    ltlMsg.Text = "操作成功，已保存该信息";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                }
                else
                {
                    ltlMsg.Text = "操作失败";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionErr";
                }
            }

        }
    }
}
