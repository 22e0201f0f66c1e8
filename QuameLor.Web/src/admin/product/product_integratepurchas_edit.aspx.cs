/*
 * Adds or edits a group-purchase entry for a product, including ladder tiers of quantity and price
 * stored as comma-separated strings. On the first request, a q_id in the query string loads the
 * existing record into the form through BandInfo, and ViewState["ID"] remembers it. When the
 * button is clicked, Save builds a model from the text boxes and the posted tier fields. Save then
 * calls Update when ViewState holds an ID and Add when it does not. Client-side date pickers and
 * validation hints are attached on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;
using QuameLor.Common.WebPage;
using System.Web.SessionState;
using System.Security.Cryptography;
using System.Text;
using WebControl = QuameLor.Common.WebPage.WebControl;

namespace QuameLor.Web.admin.product
{
    public partial class product_integratepurchas_edit : System.Web.UI.Page
    {
        /// <summary>
        /// strmm and strqq hold the raw LadderCount and LadderPrice strings loaded by BandInfo, and
        /// strid holds the number of tiers. They are protected so the page markup can read them.
        /// </summary>
        protected string strqq, strmm;
        protected int strid; 
        protected void Page_Load(object sender, EventArgs e)
        {
            // A non-numeric q_id makes Convert.ToInt32 throw, and an empty q_id skips loading so
            // the form opens blank for a new entry.
            if (!IsPostBack && PageRequest.GetString("q_id")!="")
            {
                BandInfo(Convert.ToInt32(PageRequest.GetString("q_id")));
            }
            // This runs on postbacks too, so the validation hints and the read-only attribute are
            // attached on every response.
            InitWebControl();
        }

        private void InitWebControl()
        {
            WebControl.SetDate(this.txtEndTime);
            WebControl.SetDate(this.txtStartTime);
            WebControl.Validate(this.txtProductName, "选择团购商品", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtDeposit, "输入保证金,将作为会员参数团购缴纳数字", "isfloat", "必填", "该项为必填项");
            WebControl.Validate(this.txtStartTime, "输入团购开始日期", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtEndTime, "输入截止日期", "isnull", "必填", "该项为必填项");
            WebControl.Validate(this.txtCount, "输入团购数量", "isint", "必填", "该项为必填项，必须为数字。");
            this.Form.Attributes.Add("onsubmit", "return CheckForm()");
            this.txtProductName.Attributes.Add("readonly", "readonly");
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            this.Save();
        }
        #region  绑定团购数据

        /// <summary>
        /// Fills the form from the stored record. When no record matches the id, the form stays
        /// blank and ViewState["ID"] is not set, so a later save adds a new entry instead of
        /// updating.
        /// </summary>
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Product.Product_IntegratePurchas Integrate = new QuameLor.BLL.Product.Product_IntegratePurchas();
            QuameLor.Model.Product.Product_IntegratePurchas model = Integrate.GetModelID(id);
            if (model != null)
            {
                this.txtProductName.Text = model.ProductName;
                this.hfid.Value = model.ProductID.ToString();
                this.txtStartTime.Text = model.StartTime.ToString();
                this.txtEndTime.Text = model.EndTime.ToString();
                this.txtDeposit.Text = model.Deposit.ToString();
                this.txtCount.Text= model.Count.ToString();
                this.txtDonateIntegral.Text = model.DonateIntegral.ToString();
                this.txtDescription.Text = model.Description;
                strmm = model.LadderCount;
                strqq = model.LadderPrice;

                string LadderCount = model.LadderCount;
                string[] arrCount = LadderCount.Split(',');
                // Only the first tier goes into txtsl and txtjg. The remaining tiers are left to
                // the StrAdd1 startup script, with strid giving the tier count. For example,
                // LadderCount "10,20,50" gives strid 3 and puts 10 in txtsl.
                strid = arrCount.Length;
                this.txtsl.Text = arrCount[0].ToString();
                string LadderPrice = model.LadderPrice;
                string[] arrPrice = LadderPrice.Split(',');
                this.txtjg.Text = arrPrice[0].ToString();

                string AddText = "<script language='javascript'>StrAdd1();</script>";
                if (!IsClientScriptBlockRegistered("buttonclick"))
                {
                    RegisterStartupScript("buttonclick", AddText);
                }
                // Setting this value is what makes Save call Update instead of Add on the next
                // postback.
                this.ViewState["ID"] = id;
            }
        }
        #endregion


        /// <summary>
        /// Returns the product's pro_Name, or an empty string when the id is empty or no product
        /// matches. A non-numeric id throws.
        /// </summary>
        protected string ProductName(string ProductId)
        {
            string strProductName = string.Empty;
            string proID="";

            if (!string.IsNullOrEmpty(ProductId))
            {
                QuameLor.BLL.Product.ProductInfo bll = new QuameLor.BLL.Product.ProductInfo();
                QuameLor.Model.Product.ProductInfo model = bll.GetModel(Convert.ToInt32(ProductId));
                if (model != null)
                {
                    proID = model.pro_Name;
                }
            }
            return proID;
        }

        #region  保存数据
        protected void Save()
        {
            // Conut is the posted tier count, and a missing or non-numeric value makes
            // Convert.ToInt32 throw. The first-tier quantity and price are then parsed with
            // int.Parse, which also throws on non-numeric input.
            int strCounts = Convert.ToInt32(PageRequest.GetFormString("Conut"));
            string LadderCount = "";
            string LadderPrice = "";
         
           
            if (int.Parse(this.txtsl.Text.Trim()) < 0 || int.Parse(this.txtjg.Text.Trim()) <0)
            {
                this.ltlMsg.Text = "操作失败，数量不能少于1，价格不能为负数！。";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionOk";
            }
            else
            {
                if (strCounts != 1)
                {
                    for (int k = 0; k < strCounts; k++)
                    {
                        // Several inputs posted under the same name come back from Request.Params
                        // as one comma-joined string. For example, txtsl 10 with txtwsl values 20
                        // and 50 gives "10,20,50".
                        LadderCount = this.txtsl.Text.Trim() + "," + Request.Params["txtwsl"].ToString();
                        LadderPrice = this.txtjg.Text.Trim() + "," + Request.Params["txtwjg"].ToString();
                    }
                }
                else
                {
                    LadderCount = this.txtsl.Text.Trim();
                    LadderPrice = this.txtjg.Text.Trim();
                }

                QuameLor.BLL.Product.Product_IntegratePurchas BLLhi = new QuameLor.BLL.Product.Product_IntegratePurchas();
                QuameLor.Model.Product.Product_IntegratePurchas MODELhi = new QuameLor.Model.Product.Product_IntegratePurchas();

                // hfid holds the product id chosen on the client. Each Convert call throws if its
                // field cannot be parsed, and nothing catches the exception here.
                MODELhi.ProductID = Convert.ToInt32(this.hfid.Value);
                MODELhi.ProductName = this.txtProductName.Text;
                MODELhi.StartTime = Convert.ToDateTime(this.txtStartTime.Text);
                MODELhi.EndTime = Convert.ToDateTime(this.txtEndTime.Text);
                MODELhi.Deposit = Convert.ToDecimal(this.txtDeposit.Text);

                MODELhi.Count = Convert.ToInt32(this.txtCount.Text);
                MODELhi.DonateIntegral = Convert.ToDecimal(this.txtDonateIntegral.Text);
                MODELhi.LadderCount = LadderCount;
                MODELhi.LadderPrice = LadderPrice;
                MODELhi.Description = this.txtDescription.Text;

                if (this.ViewState["ID"] == null)
                {
                    // A non-zero result counts as success. A zero result leaves the message panel
                    // as it was.
                    int i = BLLhi.Add(MODELhi);
                    if (i != 0)
                    {
                        this.txtProductName.Text = string.Empty;
                        this.ltlMsg.Text = "操作成功，添加信息保存成功。";
                        this.pnlMsg.Visible = true;
                        this.pnlMsg.CssClass = "actionOk";
                    }
                }
                else
                {
                    // The ID stored by BandInfo selects which record the update overwrites.
                    MODELhi.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                    int i = BLLhi.Update(MODELhi);

                    if (i != 0)
                    {
                        this.txtProductName.Text = string.Empty;
                        this.ltlMsg.Text = "操作成功，修改信息保存成功。";
                        this.pnlMsg.Visible = true;
                        this.pnlMsg.CssClass = "actionOk";
                    }
                }
            }
        }
        #endregion

}
}
