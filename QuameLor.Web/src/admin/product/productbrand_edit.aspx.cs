/*
 * Admin form that edits an existing product brand or adds a new one. On the first request a
 * positive "id" request value loads that brand into the controls, and its ID and logo path go into
 * ViewState. On save, Save builds a brand model from the controls and uploads an optional logo,
 * then updates the brand if ViewState holds an ID or adds it otherwise. The category ids travel in
 * the hidden field hfcid, and ProductClassName turns them into a comma-joined list of names for
 * display.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common.WebPage;
using QuameLor.Common;
using QuameLor.Common.Common;
using System.Data;

namespace QuameLor.Web.admin.product {
    /// <summary>
    /// 描述： 修改或新增品牌信息
    /// </summary>
    public partial class productbrand_edit : System.Web.UI.Page {
        #region 页面加载动作
        /// <summary>
        /// 页面加载执行动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e) {
            // Binding runs only on the first GET; on postback the controls keep their posted
            // values, so rebinding here would overwrite the user's edits before Save reads them.
            if (!IsPostBack) {
                if (PageRequest.GetInt("id") > 0) {
                    BandInfo(PageRequest.GetInt("id"));     //绑定品牌信息
                }
                // Runs for both new and existing brands, so the validation hints and submit check
                // are always present.
                InitWebControl();
                returnLink.NavigateUrl = "productbrand_list.aspx";
            }
        }
        #endregion

        #region 保存操作
        /// <summary>
        /// 保存操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LinkButton1_Click(object sender, EventArgs e) {
            Save();     //保存信息
        }
        #endregion

        #region 页面控件初始化
        /// <summary>
        /// 页面控件初始化
        /// </summary>
        private void InitWebControl() {
            QuameLor.Common.WebPage.WebControl.Validate(txtName, "输入商品名称的名称,您可以对商品进行品牌归类", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtSort, "输入数字将作为显示的排列顺序", "isint", "必填", "该项为必填项");

            // Per HTML onsubmit semantics, the form posts only when the page script CheckForm
            // returns true.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
            // The category box only shows names; the ids that Save stores come from hfcid.
            txtProductClass.Attributes.Add("readonly", "readonly");   
        }
        #endregion

        #region 绑定品牌信息
        /// <summary>
        /// 绑定品牌信息
        /// </summary>
        /// <param name="id"></param>
        protected void BandInfo(int id) {
            QuameLor.BLL.Product.ProductBrand bll = new QuameLor.BLL.Product.ProductBrand();
            QuameLor.Model.Product.ProductBrand model = bll.GetModelID(id);
            // The raw category ids go into the hidden field so Save can write them back unchanged.
            hfcid.Value = model.CID;
            txtProductClass.Text = ProductClassName(model.CID.ToString());
            txtName.Text = model.Name;
            txtDescription.Text = model.Description;
            txtSort.Text = model.Sort.ToString();
            rdolstIsRecommend.SelectedValue = model.Isrecommend.ToString();
            // ID and logo path survive postbacks in ViewState; Save uses the ID to choose update
            // over add and the path to keep the old logo.
            this.ViewState["ID"] = model.ID;
            this.ViewState["Images"] = model.Images;
        }
        #endregion

        #region 商品分类名称(更多分类)
        /// <summary>
        /// 商品分类名称(更多分类)
        /// </summary>
        protected string ProductClassName(string strId) {
            string strName = string.Empty;
            // An empty id string returns an empty name without querying.
            if (!string.IsNullOrEmpty(strId)) {
                QuameLor.BLL.Product.Productclass bll = new QuameLor.BLL.Product.Productclass();
                DataTable dt = bll.GetMoreThanClassName(strId);
                for (int i = 0; i < dt.Rows.Count; i++) {
                    // A comma is added only between names: rows "Phones" then "Tablets" give
                    // "Phones" after the first pass and "Phones,Tablets" after the second.
                    if (!string.IsNullOrEmpty(strName)) {
                        strName = strName + "," + dt.Rows[i]["name"].ToString();
                    }
                    else {
                        strName = dt.Rows[i]["name"].ToString();
                    }
                }
            }
            return strName;
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存操作
        /// </summary>
        protected void Save() {    
            QuameLor.BLL.Product.ProductBrand bll = new QuameLor.BLL.Product.ProductBrand();
            QuameLor.Model.Product.ProductBrand model = new QuameLor.Model.Product.ProductBrand();
            // An empty hidden field is stored as "0" rather than as an empty category.
            model.CID = !string.IsNullOrEmpty(hfcid.Value.Trim()) ? hfcid.Value.Trim() : "0";           //CID
            model.Name = txtName.Text.Trim();           //品牌名称
            model.Description = txtDescription.Text.Trim();      //品牌说明
            model.Attirbute = "ff";    //品牌属性
            model.Isrecommend = StringHelper.StringToInt(rdolstIsRecommend.SelectedValue);     //是否推荐
            model.Sort = StringHelper.StringToInt(txtSort.Text.Trim());       //排序
            // The upload is limited to the listed image extensions and to the length limit set
            // below, and it is saved under uploadfiles/brand.
            UploadFile upFile = new UploadFile();
            upFile.ExtensionLim=".gif,.jpg,.jpeg,.bmp";
            upFile.FileLengthLim=4000;
            upFile.PostedFile=fuBrandImages;
            upFile.SavePath="uploadfiles/brand";
            // When Upload succeeds and HaveLoad is set, the new path is used. Otherwise the
            // earlier path from ViewState is kept, or the path is empty for a brand that has never
            // been saved.
            if (upFile.Upload()) {
                if (upFile.HaveLoad) {
                    model.Images=upFile.FilePath;
                } else {
                    if(this.ViewState["Images"] != null){
                        model.Images = this.ViewState["Images"].ToString();
                    }else{
                        model.Images = string.Empty;
                    }
                }

            } else {
                // When the upload fails, only the message is shown and nothing is added or
                // updated.
                ltlMsg.Text = "操作失败，" + upFile.Message;
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
                return;
            }          

            // An ID in ViewState means this brand is updated. Without one a new brand is added and
            // its ID kept, so a second save updates it; the saved logo is kept for the next save.
            this.ViewState["Images"] = model.Images;
            if (this.ViewState["ID"] != null) {
                model.ID = int.Parse(this.ViewState["ID"].ToString());
                bll.Update(model);
                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
            else {
                this.ViewState["ID"] = bll.Add(model);
                ltlMsg.Text = "操作成功，已保存该信息";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionOk";
            }
        }
        #endregion
    }
}
