/*
 * Edits or creates a gift package made of several products. On first load with an id above zero,
 * BandInfo loads the package, renders its member products as option elements and fills the form.
 * It also stores the package id and product id list in ViewState. The save handler reads the
 * posted product ids and builds a model from the form. It calls Amend when ViewState holds an id
 * and Add otherwise. The type radio list switches between two price rows: type "3" shows giftprc3,
 * and every other type shows giftprc2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QuameLor.Common.DataBase;
using QuameLor.Common.WebPage;
using QuameLor.Model.Product;
using QuameLor.BLL.Product;
using System.Text;

namespace QuameLor.Web.admin.product
{
    public partial class productgiftpackage_edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // giftprc2 is hidden at the start of every request. BandInfo or the handlers show it
            // again to match the selected type.
            giftprc2.Visible = false;
            if (!IsPostBack && PageRequest.GetInt("id") > 0)
            {
                BandInfo(PageRequest.GetInt("id"));
            }
            // Validation is wired up on every request, postbacks included.
            InitWebControl();
        }
        
        private void InitWebControl()
        {
            WebControl.Validate(txtPrice, "填写金额", "isfloat", "必填", "该项为必填");
            WebControl.Validate(txtGift, "填写金额", "isfloat", "必填", "该项为必填");
            WebControl.Validate(txtName, "输入礼包名称", "isnull", "必填", "该项为必填项");
            WebControl.Validate(txtSort, "输入排序数字，越小越靠前", "isint", "数字", "该项必须为数字");
            // The button posts back only when the client-side CheckForm returns true.
            LinkButton1.OnClientClick = "return CheckForm()";
        }

        protected void BandInfo(int id)
        {
            QuameLor.BLL.Product.ProGiftPackage pr = new QuameLor.BLL.Product.ProGiftPackage();
            QuameLor.Model.Product.ProGiftPackage ProInfo = pr.GetModelByID(id);
            if (ProInfo != null)
            {
                StringBuilder sb = new StringBuilder();

                QuameLor.BLL.Product.ProductInfo pbll = new QuameLor.BLL.Product.ProductInfo();
                StringBuilder idList = new StringBuilder();
                // Groupid is stored as a comma-separated list that may end in a comma. Only parts
                // that parse as integers are kept, so "12, 7,x," becomes "12,7".
                foreach (string part in ProInfo.Groupid.ToString().TrimEnd(',').Split(','))
                {
                    int proId;
                    if (int.TryParse(part.Trim(), out proId))
                    {
                        idList.Append(idList.Length > 0 ? "," : "").Append(proId);
                    }
                }
                DataByPage dp2 = pbll.GetList("pro_ID desc", 20, "AND pro_ID in(" + idList.ToString() + ")");
                using (System.Data.SqlClient.SqlDataReader dr = dp2.DataReader)
                {
                    // Each member product becomes an option whose value is its id and whose text
                    // is its name.
                    if (dr != null) while (dr.Read())
                        {
                            sb.Append("<option value=\"" + dr["pro_ID"].ToString() + "\">" + dr["pro_Name"].ToString() + "</option>");
                        }
                }
                // Disposed only after the using block has closed the reader taken from it.
                dp2.Dispose();

                ltRelatingProduct.Text = sb.ToString();
                txtPrice.Text = ProInfo.Price.ToString();
                txtGift.Text = ProInfo.GiftPrice.ToString();
                txtName.Text = ProInfo.GiftName.ToString();
                // Shows the price row that matches the stored type, mirroring the rule in the
                // click and selection handlers.
                if (ProInfo.Type.ToString() == "3")
                {
                    giftprc3.Visible = true;
                    giftprc2.Visible = false;
                }
                else
                {
                    giftprc3.Visible = false;
                    giftprc2.Visible = true;
                }
                rbl_gift.SelectedValue = ProInfo.Type.ToString();
                txtSort.Text = ProInfo.Sort.ToString();
                // A stored ID is what later switches the save handler from Add to Amend.
                this.ViewState["ID"] = ProInfo.id.ToString();
                this.ViewState["pid"] = ProInfo.Groupid.ToString();
                radState.SelectedValue = ProInfo.State.ToString();
                txtNotes.Text = ProInfo.Notes.ToString();
            }
        }  
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            if (rbl_gift.SelectedItem.Value == "3")
            {
                giftprc3.Visible = true;
                giftprc2.Visible = false;
            }
            else
            {
                giftprc3.Visible = false;
                giftprc2.Visible = true;
            }
            // The posted Groupid field holds the selected product ids. JoinIds keeps only the
            // parts that parse as integers.
            string listID = Request.Form["Groupid"];
            try
            {
                QuameLor.BLL.Product.ProGiftPackage UInfo = new QuameLor.BLL.Product.ProGiftPackage();
                QuameLor.Model.Product.ProGiftPackage UInfoModel = new QuameLor.Model.Product.ProGiftPackage();
                string groupIds = JoinIds(listID);
                if (groupIds != "")
                {
                    UInfoModel.Groupid = groupIds;
                }
                else
                {
                    // When no valid id survives, an alert script is written and Response.End stops
                    // the request before anything is saved.
                    Script.AlertAndGoBack("礼品包商品不能为空！");
                    Response.End();
                }
                // A non-numeric price, gift amount, sort, state or type makes Convert throw. The
                // catch below then shows the failure message and nothing is saved.
                UInfoModel.GiftPrice = Convert.ToDecimal(txtGift.Text.Trim().ToString());
                UInfoModel.Price = Convert.ToDecimal(txtPrice.Text.Trim().ToString());
                UInfoModel.GiftName = txtName.Text.Trim().ToString();
                UInfoModel.Sort = Convert.ToInt32(txtSort.Text.Trim().ToString());
                UInfoModel.State = Convert.ToInt32(radState.SelectedValue.ToString());
                UInfoModel.Type = Convert.ToInt32(rbl_gift.SelectedValue.ToString());
                if (txtNotes.Text.Trim().ToString() != "") {
                    // Blank notes are replaced by a default text rather than stored empty.
                    UInfoModel.Notes = txtNotes.Text.ToString();
                } else {
                    UInfoModel.Notes = "暂无介绍！";
                }
                //修改商品	
                if (this.ViewState["ID"] != null)
                {
                    // The id comes from ViewState, which was set only when the package was loaded
                    // for editing.
                    UInfoModel.id = Convert.ToInt32(this.ViewState["ID"].ToString());
                    UInfo.Amend(UInfoModel);
                    ltlMsg.Text = "操作成功，已保存该信息";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                }
                else
                {
                    UInfo.Add(UInfoModel);
                    ltlMsg.Text = "操作成功，已保存该信息";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                }
            }
            catch
            {
                ltlMsg.Text = "操作失败，请查看数据格式是否符合要求";
                pnlMsg.Visible = true;
                pnlMsg.CssClass = "actionErr";
            }
        }
        /// <summary>
        /// Builds a clean comma list from the parts that parse as integers. For example, " 3,abc, 5
        /// " gives "3,5", and input with no numeric parts gives an empty string.
        /// </summary>
        private static string JoinIds(string value)
        {
            StringBuilder list = new StringBuilder();
            foreach (string part in value.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    list.Append(list.Length > 0 ? "," : "").Append(id);
                }
            }
            return list.ToString();
        }
        /// <summary>
        /// Applies the same type "3" rule as BandInfo whenever the selection changes.
        /// </summary>
        protected void rbl_gift_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rbl_gift.SelectedItem.Value == "3")
            {
                giftprc3.Visible = true;
                giftprc2.Visible = false;
            }
            else
            {
                giftprc3.Visible = false;
                giftprc2.Visible = true;
            }
        }

    }
}
