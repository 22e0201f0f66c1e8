/*
 * Edits one product property definition or creates a new one. On first load a positive id query
 * value fills the form through BindInfo, which also stores the record id in ViewState. Validation
 * rules are attached to the name and sort boxes, and the form submit calls CheckForm. LinkButton1
 * runs Save, which builds a model from the form and updates when ViewState holds an id, otherwise
 * adds. ProductClassName turns a category id list into a comma-joined string of names.
 */
namespace QuameLor.Web.admin.product
{
    using QuameLor.Common.Common;
    using QuameLor.Common.WebPage;
    using System;
    using System.Data;

    public partial class productproperty_edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (PageRequest.GetInt("id") > 0)
                {
                    BindInfo(PageRequest.GetInt("id"));
                }
                // Runs on every first load whether or not a record was bound, so new entries are
                // validated too.
                InitWebControl();
            }
        }

        #region 事件

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Save();
        }

        #endregion

        #region 页面对象初始化===========================
        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.Validate(txtName, "输入商品的属性名称,您再添加商品时会自动加载该属性。", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtSort, "输入数字将作为显示的排列顺序。", "isint", "必填", "该项为必填项");
            Form.Attributes.Add("onsubmit", "return CheckForm()");
        }
        #endregion

        #region 绑定数据信息=========================
        protected void BindInfo(int id)
        {
            QuameLor.BLL.Product.ProductPropery bll = new QuameLor.BLL.Product.ProductPropery();
            QuameLor.Model.Product.productproperty model = bll.GetModelID(id);
            if (model != null)
            {
                this.hfcid.Value = model.CID.ToString();
                this.txtName.Text = model.Filed;
                this.txtDataValue.Text = model.Datavalue;
                this.txtSort.Text = model.Sort.ToString();
                this.ddlType.SelectedValue = model.Type.ToString();
                this.rdolstIsRequire.SelectedValue = model.IsRequire.ToString();
                // Types 4 and 5 hide the data-value row.
                if (model.Type.ToString() == "4" || model.Type.ToString() == "5")
                {
                    this.trDatavalue.Style.Value = "display:none";
                }
                this.rdolstState.SelectedValue = model.State.ToString();
                // The id kept in ViewState is what makes Save update instead of add on later
                // postbacks.
                ViewState["ID"] = model.ID;
            }
        }
        #endregion

        #region 分类名称
        protected string ProductClassName(string strId)
        {
            string names = string.Empty;
            // An empty or null id list returns an empty string without a lookup.
            if (!string.IsNullOrEmpty(strId))
            {
                QuameLor.BLL.Product.Productclass bll = new QuameLor.BLL.Product.Productclass();
                DataTable dt = bll.GetMoreThanClassName(strId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A comma goes before every name after the first, so rows "a" and "b" give
                    // "a,b".
                    if (!string.IsNullOrEmpty(names))
                    {
                        names += "," + dt.Rows[i]["name"].ToString();
                    }
                    else
                    {
                        names = dt.Rows[i]["name"].ToString();
                    }
                }
            }
            return names;
        }
        #endregion

        #region 保存数据
        private void Save()
        {
            QuameLor.BLL.Product.ProductPropery bll = new QuameLor.BLL.Product.ProductPropery();
            QuameLor.Model.Product.productproperty model = new QuameLor.Model.Product.productproperty();
            // An empty hidden category value is saved as "0".
            model.CID = this.hfcid.Value != string.Empty ? this.hfcid.Value : "0";
            model.Filed = this.txtName.Text;
            model.Datavalue = this.txtDataValue.Text;
            model.IsRequire = StringHelper.StringToInt(this.rdolstIsRequire.SelectedValue);
            model.Type = StringHelper.StringToInt(this.ddlType.SelectedValue);
            model.Sort = StringHelper.StringToInt(this.txtSort.Text);
            model.State = StringHelper.StringToInt(this.rdolstState.SelectedValue);
            // ViewState survives postbacks, so an edit page keeps updating the same record across
            // repeated saves.
            if (ViewState["ID"] != null)
            {
                model.ID = StringHelper.StringToInt(ViewState["ID"].ToString());
                bll.Update(model);
                this.ltlMsg.Text = "操作成功，已保存该信息";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionOk";
            }
            else
            {
                bll.Add(model);
                this.ltlMsg.Text = "操作成功，已保存该信息";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionOk";
                // After an add the hidden category is cleared but ViewState still holds no id, so
                // a second save adds another record.
                this.hfcid.Value = "";
            }
        }
        #endregion
    }
}
