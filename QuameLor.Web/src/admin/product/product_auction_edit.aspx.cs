/*
 * Admin page for creating or editing one auction record. On the first request, a positive
 * query-string id loads that record into the form through BandInfo, which keeps the record's ID,
 * PutoutID and PutoutTypeID in ViewState. The same request then sets up the date boxes, validation
 * rules and a client-side submit check. When LinkButton1 is clicked, Save builds a model from the
 * form; if ViewState holds an ID it calls Update, otherwise it calls Add.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.Common.WebPage;
namespace QuameLor.Web.admin.product
{
    public partial class product_auction_edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request, because reassigning the text boxes on a
            // postback would overwrite the values the user just posted.
            if (!IsPostBack)
            {
                // A non-positive id skips loading, so the form stays empty and Save later takes
                // the add path.
                if (PageRequest.GetInt("id") > 0)
                {
                    BandInfo(PageRequest.GetInt("id"));
                }
                InitWebControl();
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.SetDate(txtEndTime);
            QuameLor.Common.WebPage.WebControl.SetDate(txtStartTime);
            QuameLor.Common.WebPage.WebControl.Validate(txtAuctionName, "输入拍卖名称", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtProductName, "输入拍卖商品的名称", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtStartTime, "输入拍卖的开始时间", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtEndTime, "输入拍卖的结束时间", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtStartPrice, "输入起拍价,将作为商品拍卖的起始价格", "isfloat", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtAddPrice, "输入加价幅度,将作为商品拍卖的从起始价格加价标准", "isfloat", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(txtDeposit, "输入保证金", "isfloat", "必填", "该项为必填项");
            // The browser cancels the submit when CheckForm returns false.
            Form.Attributes.Add("onsubmit", "return CheckForm()");
            // The product name can't be typed; the product itself is identified by the hidden
            // field hfid.
            txtProductName.Attributes.Add("readonly", "readonly");
        }

        /// <summary>
        /// 绑定拍卖基本信息
        /// </summary>
        /// <param name="id">ID</param>
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Product.ProductAuction bll = new QuameLor.BLL.Product.ProductAuction();
            QuameLor.Model.Product.ProductAuction modle = bll.GetModelID(id);
            txtAuctionName.Text = modle.AuctionName;
            txtProductName.Text = modle.ProductName;
            // Save reads this back with int.Parse.
            hfid.Value = modle.ProductID.ToString();
            txtStartTime.Text = modle.StartTime.ToString();
            txtEndTime.Text = modle.EndTime.ToString();
            txtStartPrice.Text = modle.Price.ToString();
            txtAddPrice.Text = modle.PriceRange.ToString();
            txtDeposit.Text = modle.Deposit.ToString();
            txtDescription.Text = modle.Description;
            // These values survive the postback to Save, and the presence of "ID" is what switches
            // Save from Add to Update.
            ViewState["PutoutID"] = modle.PutoutID;
            ViewState["PutoutTypeID"] = modle.PutoutTypeID;
            ViewState["ID"] = modle.ID;
        }

        /// <summary>
        /// 商品分类名称
        /// </summary>
        /// <param name="strId">分类ID</param>
        /// <returns>以逗号分隔的分类名称</returns>
        protected string ProductClassName(string strId)
        {
            string result = string.Empty;
            // A null or empty strId returns an empty string without querying.
            if (!string.IsNullOrEmpty(strId))
            {
                QuameLor.BLL.Product.Productclass productClassBll = new QuameLor.BLL.Product.Productclass();
                DataTable dt = productClassBll.GetMoreThanClassName(strId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows are joined with commas and no leading comma, e.g. names "A" and "B"
                    // give "A,B".
                    if (!string.IsNullOrEmpty(result))
                    {
                        result = result + "," + dt.Rows[i]["name"].ToString();
                    }
                    else
                    {
                        result = dt.Rows[i]["name"].ToString();
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// 保存
        /// </summary>
        protected void Save()
        {
            QuameLor.BLL.Product.ProductAuction bll = new QuameLor.BLL.Product.ProductAuction();
            QuameLor.Model.Product.ProductAuction modle = new QuameLor.Model.Product.ProductAuction();
            modle.AuctionName = txtAuctionName.Text;
            modle.Description = txtDescription.Text;
            // int.Parse throws if hfid is empty or not a number.
            modle.ProductID = int.Parse(hfid.Value);
            modle.ProductName = txtProductName.Text;
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it can't read.
            modle.StartTime = Convert.ToDateTime(txtStartTime.Text);
            modle.EndTime = Convert.ToDateTime(txtEndTime.Text);
            modle.Price = decimal.Parse(txtStartPrice.Text);
            modle.PriceRange = decimal.Parse(txtAddPrice.Text);
            modle.Deposit = decimal.Parse(txtDeposit.Text);
            // No ID in ViewState means no record was loaded, so this is a new auction with both
            // Putout values set to 0.
            if (ViewState["ID"] == null)
            {
                modle.PutoutID = 0;
                modle.PutoutTypeID = 0;
                // Only a nonzero result shows the success panel; on zero the page is shown again
                // with no message.
                if (bll.Add(modle) != 0)
                {
                    txtProductName.Text = string.Empty;
                    ltlMsg.Text = "操作成功，添加信息保存成功。";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                }
            }
            else
            {
                // All three IDs are taken from ViewState, so they are written back as they were
                // loaded.
                modle.ID = Convert.ToInt32(ViewState["ID"].ToString());
                modle.PutoutID = Convert.ToInt32(ViewState["PutoutID"].ToString());
                modle.PutoutTypeID = Convert.ToInt32(ViewState["PutoutTypeID"].ToString());
                if (bll.Update(modle) != 0)
                {
                    txtProductName.Text = string.Empty;
                    ltlMsg.Text = "操作成功，添加信息保存成功。";
                    pnlMsg.Visible = true;
                    pnlMsg.CssClass = "actionOk";
                }
            }


        }
    }
}
