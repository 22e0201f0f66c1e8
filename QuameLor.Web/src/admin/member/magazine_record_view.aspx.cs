/*
 * Shows one magazine request record read-only, looked up by the id query value on first load.
 * BandInfo turns the stored province, city and borough codes into names and joins the ones it
 * finds with dots. It then fills the labels with the record's fields, HTML-encoding the free-text
 * ones.
 */
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using System.Data.SqlClient;

namespace QuameLor.Web.admin.member
{
    using QuameLor.BLL.Member;
    using QuameLor.BLL.SystemInfo;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class magazine_record_view : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An id of zero or less leaves every label empty.
                if (PageRequest.GetInt("id") > 0)
                {
                    BandInfo(PageRequest.GetInt("id"));
                }
            }
        }

        #region 绑定数据信息=========================
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Member.Magazine bll = new QuameLor.BLL.Member.Magazine();
            QuameLor.Model.Member.Magazine model = bll.GetModelByID(id);
            if (model != null)
            {
                string str = string.Empty;
                QuameLor.BLL.SystemInfo.Provinces bll1 = new QuameLor.BLL.SystemInfo.Provinces();
                // Each region code is converted to an int and looked up on its own, and a level
                // with no match is skipped. For example, province A and city B found with no
                // borough gives "A.B". A city B found with no province gives ".B".
                QuameLor.Model.SystemInfo.Provinces model1 = bll1.GetModel(StringHelper.StringToInt(model.Province));
                if (model1 != null)
                {
                    str = model1.CityName;
                }
                model1 = bll1.GetModel(StringHelper.StringToInt(model.City));
                if (model1 != null)
                {
                    str += "." + model1.CityName;
                }
                model1 = bll1.GetModel(StringHelper.StringToInt(model.Borough));
                if (model1 != null)
                {
                    str += "." + model1.CityName;
                }
                this.lblAddress.Text = HttpUtility.HtmlEncode(model.Address);
                this.lblCreateDate.Text = model.CreateDate.ToString();
                this.lblMobile.Text = HttpUtility.HtmlEncode(model.Mobile);
                this.lblPhone.Text = HttpUtility.HtmlEncode(model.Phone);
                this.lblProvice.Text = HttpUtility.HtmlEncode(str);
                this.lblReciveName.Text = HttpUtility.HtmlEncode(model.ReciveName);
                // State 1 shows as processed, and any other value shows as unprocessed.
                this.lblState.Text = model.State == 1 ? "已处理" : "未处理";
                this.lblZip.Text = HttpUtility.HtmlEncode(model.Zip);
            }
        }
        #endregion
    }
}
