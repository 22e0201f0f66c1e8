/*
 * Edits an existing product comment in the admin area. On the first request, BandInfo fills the
 * text boxes, drop-down lists and radio lists from the record named by the id query value, and
 * InitWebControl attaches client-side validation. On save, Save reloads that same record,
 * overwrites only the editable fields from the controls and stores it through Amend. The user id
 * and date are shown but never written back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using QuameLor.Common.WebPage;
using ProComment = QuameLor.BLL.Product.ProComment;
using WebControl = QuameLor.Common.WebPage.WebControl;
namespace QuameLor.Web.admin.accessories
{
    public partial class proComment_edit : System.Web.UI.Page
    { ProComment bll = new ProComment();
        QuameLor.Model.Product.ProComment model = new QuameLor.Model.Product.ProComment();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // Only a positive id loads a record; otherwise the controls keep their markup
                // defaults.
                if (PageRequest.GetQueryInt("id") > 0)
                {
                    BandInfo(PageRequest.GetQueryInt("id"));
                }
                InitWebControl();
              
            }

        }
        private void InitWebControl()
        {
            WebControl.Validate(txtUserId, "用户的名称，不能修改", "isnull", "选填", "该项为选填项");
            WebControl.Validate(txtTitle, "评论的标题", "isnull", "必填", "该项为必填项");
            WebControl.Validate(txtBody, "评论的内容", "isnull", "必填", "该项为必填项");
            WebControl.SetDate(txtDate);
            // The submit runs the client-side CheckForm function, and a false return stops the
            // postback.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        protected void Save()
        {
            // Reloading the stored record keeps the fields this form does not save, such as userid
            // and createdate, so Amend writes them back unchanged.
            model = bll.GetModelByID(PageRequest.GetQueryInt("id"));
            model.compex = Convert.ToInt32(ddlCompex.SelectedValue);
            model.outward = Convert.ToInt32(ddlOutWard.SelectedValue);
            model.cosy = Convert.ToInt32(ddlCosy.SelectedValue);
            model.aboutsize = Convert.ToInt32(ddlSize.SelectedValue);
            model.title = txtTitle.Text;
            model.body = txtBody.Text;
            model.isindex = Convert.ToInt32(rabIndex.SelectedValue);
            model.state = Convert.ToInt32(rabState.SelectedValue);
            bll.Amend(model);
            this.ltlMsg.Text = "操作成功，已保存该信息";
            this.pnlMsg.Visible = true;
            this.pnlMsg.CssClass = "actionOk";
        }
        protected void BandInfo(int id)
        {
            model = bll.GetModelByID(id);
            txtUserId.Text = model.userid;
            // Each stored number is turned into text to match a list item value; for example,
            // compex 3 selects the item whose value is "3".
            ddlCompex.SelectedValue = model.compex.ToString();
            ddlOutWard.SelectedValue = model.outward.ToString();
            ddlCosy.SelectedValue = model.cosy.ToString();
            ddlSize.SelectedValue = model.aboutsize.ToString();
            txtTitle.Text = model.title;
            txtBody.Text = model.body;
            rabState.SelectedValue = model.state.ToString();
            rabIndex.SelectedValue = model.isindex.ToString();
            txtDate.Text = model.createdate.ToString();
        }
        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
    }
}
