/*
 * Shows one group-buy submission in read-only labels and lets the admin change its review state.
 * bindInfo loads the record named by the id query value on the first request. Save writes the
 * selected radio value into the state column of that same record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;
using QuameLor.Web.UI;
using QuameLor.Common.WebPage;
namespace QuameLor.Web.admin.product
{
    public partial class sendgroupbuyinfo : System.Web.UI.Page
    {
        #region 页面呈现

        /// <summary>
        /// 初始化…
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string id = Common.WebPage.PageRequest.GetQueryString("id");
                bindInfo(id);
            }
        }


        protected void bindInfo(string id)
        { 
            SysParameter xx = new SysParameter();
            QuameLor.BLL.Product.Product_SendGroupBuyInfo li = new QuameLor.BLL.Product.Product_SendGroupBuyInfo();
            // The record is looked up by the id query value converted to an int.
            QuameLor.Model.Product.Product_SendGroupBuyInfo cc = li.GetModelID(Convert.ToInt32(id));
            if (cc!=null)
            {

                // The stored State must match one of the radio item values.
                this.rblA.SelectedValue = cc.State.ToString();

                lbAddress.Text = HttpUtility.HtmlEncode(cc.Address);
                lbContent.Text = HttpUtility.HtmlEncode(cc.Content);
                lbDescripton.Text = HttpUtility.HtmlEncode(cc.Synopsis);
                lbEndTime.Text = cc.ActivityEndTime.ToString();
                lbStarteTime.Text = cc.ActivityStartTime.ToString();
                lbQQ.Text = HttpUtility.HtmlEncode(cc.ActivityQQ);
                lbTel.Text = HttpUtility.HtmlEncode(cc.Tel.ToString());
                lbNO.Text = HttpUtility.HtmlEncode(cc.IDCard);
                lbTitle.Text = HttpUtility.HtmlEncode(cc.Title);
                lbName.Text = HttpUtility.HtmlEncode(cc.Name);
                lbContent.Text = HttpUtility.HtmlEncode(cc.Content);
                // The image path is prefixed with DummyPaht from SysParameter.
                lbImages.Text = "<img src=\"" + HttpUtility.HtmlAttributeEncode(xx.DummyPaht + cc.Images) + "\">";
                // The back link returns to the list filtered by this record's product.
                returnLink.NavigateUrl = "sendgroupbuyinfo_list.aspx?w_d_productid=" + cc.ProductID;
            }
 
        }

        #endregion
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Save();
        }

        protected void Save()
        {
            QuameLor.BLL.Product.Product_SendGroupBuyInfo plist = new QuameLor.BLL.Product.Product_SendGroupBuyInfo();
           string   state = this.rblA.SelectedValue.ToString();
           // The id is read again from the query string on postback; a nonzero result from Amend
           // counts as success, and a zero result leaves the page without any message.
           if (plist.Amend(Convert.ToInt32(Common.WebPage.PageRequest.GetQueryString("id")), "state", state) != 0)
           {
               ltlMsg.Text = "操作成功.";
               this.pnlMsg.Visible = true;
               this.pnlMsg.CssClass = "actionOk";
           
           }
 
        }
    }
}
