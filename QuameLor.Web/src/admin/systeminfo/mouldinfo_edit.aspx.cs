/*
 * Edits one template model record: its name, type, state, description and the path of a template
 * file. On the first load, the type drop-down and the validation hints are set up. A script tree
 * listing the files under the site's template folder is also emitted, and any record named by the
 * id in the query string is loaded. Saving checks that the name is unique, then either updates the
 * record or adds a new one. The new id is written to the hidden txtId field, so a later save
 * updates the same record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using QuameLor.BLL.Member;
using QuameLor.Model.Member;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.BLL.SystemInfo;
using QuameLor.Web.UI;
using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.systeminfo
{
    public partial class mouldinfo_edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            // Controls and record values are loaded only on the first request, so a postback keeps
            // what the user typed.
            if (!this.Page.IsPostBack)
            {
                this.InitWebControl();
                this.GetModel();
            }
            
        }

        private void GetModel()
        {
            // A missing or non-positive id leaves the form empty, which means the next save adds a
            // new record.
            int id = PageRequest.GetQueryInt("id");
            if (id > 0)
            {
                MouldInfo bll = new MouldInfo();
                QuameLor.Model.SystemInfo.MouldInfo model = bll.GetModel(id);
                if (model != null)
                {
                    this.txtId.Value = model.Id.ToString();
                    this.txtDescription.Text = model.Description;
                    this.txtName.Text = model.Name;
                    this.ckbStat.SelectedValue = model.Stat.ToString();
                    this.ddlMouldType.SelectedValue = model.MouldType.ToString();
                    this.txtWebPagePath.Text = model.WebPagePath;
                }
                model = null;
                bll = null;
            }
        }

        private void InitWebControl()
        {
            // The drop-down is filled from mx_mouldtype, using Id as the value field and name as
            // the text field.
            WebControl.SetDropDownList(this.ddlMouldType,"Id","name","mx_mouldtype");
            WebControl.Validate(this.txtDescription, "该模型的详细说明", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtName, "该模型的名称", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtWebPagePath, "该模型存储路径", "isnull", "必填", "该项为必填项");
            this.Form.Attributes.Add("onsubmit", "return CheckForm()");

            this.txtWebPagePath.Attributes.Add("onclick", "GetFile(this)");
            // The path box is read-only, so its value comes from the file tree script that GetFile
            // opens on click.
            this.txtWebPagePath.Attributes.Add("readonly", "readonly");
            GetFileList();
        }

        /// <summary>
        /// Builds a script that creates a dTree rooted at a "select template" node and adds the
        /// node lines produced by FileHelper for the folder formed from DummyPaht and
        /// WebSiteTemplatePath. It then writes the tree and hides the fileLists element.
        /// </summary>
        private void GetFileList()
        {
            SysParameter p = new SysParameter();
            FileHelper fileHelper = new FileHelper();
            StringBuilder sb = new StringBuilder();
            fileHelper.rootUrl =Server.MapPath("~/" + p.DummyPaht + p.WebSiteTemplatePath); 
            fileHelper.listFiles(fileHelper.rootUrl, 0);
            sb.AppendLine("<script type=\"text/javascript\">");
            sb.AppendLine("d = new dTree('d');");
            sb.AppendLine("d.add(0,-1,'请选择模版');");
            sb.AppendLine(fileHelper.fileTree.ToString());
            sb.AppendLine("document.write(d);");
            sb.AppendLine("document.getElementById(\"fileLists\").style.visibility=\"hidden\";");
            sb.AppendLine("</script>");
            this.ltlFileList.Text = sb.ToString();
            fileHelper = null;
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            MouldInfo bll = new MouldInfo();
            QuameLor.Model.SystemInfo.MouldInfo model = new QuameLor.Model.SystemInfo.MouldInfo();
            // The name lookup runs before the try block, so an exception thrown here is not turned
            // into the failure message.
            QuameLor.Model.SystemInfo.MouldInfo tempModel = bll.GetModelName(this.txtName.Text);
            try
            {
                model.Id = StringHelper.StringToInt(this.txtId.Value);
                model.MouldType = StringHelper.StringToInt(this.ddlMouldType.SelectedValue);
                model.Name = this.txtName.Text;
                model.Stat = StringHelper.StringToInt(this.ckbStat.SelectedValue);
                model.Description = this.txtDescription.Text;
                model.WebPagePath = this.txtWebPagePath.Text;
                // A positive id means an edit. The edit is blocked only when a different record
                // already has the same name, so saving a record under its own name is allowed.
                if (model.Id > 0)
                {
                    if (tempModel != null)
                    {
                        if (tempModel.Id != model.Id)
                        {
                            this.ltlMsg.Text = "保存失败,模型名称不能重复,请重新输入！";
                            this.pnlMsg.CssClass = "actionErr";
                            return;
                        }
                    }
                    bll.Update(model);
                }
                else
                {
                    // When adding, any existing record with this name blocks the save.
                    if (tempModel != null)
                    {
                        this.ltlMsg.Text = "保存失败,模型名称不能重复,请重新输入！";
                        this.pnlMsg.CssClass = "actionErr";
                        return;
                    }
                    // Storing the new id in the hidden field makes the next click update this
                    // record instead of adding a duplicate.
                    this.txtId.Value = bll.Add(model).ToString();
                }
                model = null;
                bll = null;
                this.ltlMsg.Text = "保存成功！";
                this.pnlMsg.CssClass = "actionOk";
            }
            catch
            {
                this.ltlMsg.Text = "保存失败！";
                this.pnlMsg.CssClass = "actionErr";
            }
            finally
            {
                // This runs after the early returns as well, so every outcome shows the message
                // panel.
                this.pnlMsg.Visible = true;
                model = null;
                bll = null;
            }
        }
}
}
