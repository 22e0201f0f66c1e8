/*
 * Shows one Magazine record, picked by the id query value, as read-only labels on an admin page
 * and lets the admin change only its State. Page_Load fills the labels once, on the first request,
 * through BandInfo, which builds the region line with GetAddress. On postback btnSave_Click
 * reloads the same record, copies the chosen radio value into State and saves it back through
 * Amend.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using QuameLor.BLL.Member;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.BLL.SystemInfo;
using QuameLor.BLL.Product;
using QuameLor.Web.UI;

namespace QuameLor.Web.admin.accessories
{
    public class pro_index_view : System.Web.UI.Page
    {
        protected LinkButton btnSave;
        protected HyperLink returnLink;
        protected Panel pnlMsg;
        protected Literal ltlMsg;
        protected Literal lblUserId;
        protected Literal lblArea;
        protected Literal lbladdress;
        protected Literal lblZip;
        protected Literal lblPhone;
        protected Literal lblMobile;
        protected Literal lblCreateDate;
        protected RadioButtonList rabState;
        /// <summary>
        /// Both fields are created for each request. BandInfo and btnSave_Click both replace model
        /// with the record they load, so the empty instance created here is not the one shown or
        /// saved.
        /// </summary>
        Magazine bll = new Magazine();
        QuameLor.Model.Member.Magazine model = new QuameLor.Model.Member.Magazine();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Controls are not rebound on postback, so the radio choice the admin made is still
            // there when btnSave_Click reads it.
            if (!IsPostBack && Common.WebPage.PageRequest.GetInt("id") > 0)
            {
                BandInfo(Common.WebPage.PageRequest.GetInt("id"));
                
            }
        }
       protected void BandInfo(int id)
        {
            model = bll.GetModelByID(id);
            if (model != null)
            {
                this.lblUserId.Text =  model.ReciveName;
                this.lblArea.Text = GetAddress(model.Province, model.City,model.Borough);
                this.lbladdress.Text = model.Address;
                this.lblZip.Text = model.Zip;
                this.lblPhone.Text = model.Phone;
                this.lblMobile.Text = model.Mobile;
                this.lblCreateDate.Text = model.CreateDate.ToString();
                // State is matched to the radio items by its text, e.g. State 2 selects the item
                // whose value is "2".
                this.rabState.SelectedValue =model.State.ToString() ;
                

            }
        }
       /// <summary>
       /// Joins the names of the three region ids with hyphens, e.g. province, city and district
       /// give "P-C-D". A level whose id finds no record is left out, so a missing district gives
       /// "P-C-". Each id goes through Convert.ToInt32, so a null string becomes 0 and non-numeric
       /// text throws.
       /// </summary>
       private string GetAddress(string province,string city,string area)
        {
            string _p=string.Empty;
           Provinces p_bll =new Provinces ();
           QuameLor.Model.SystemInfo.Provinces p_model = new QuameLor.Model.SystemInfo.Provinces();
            p_model= p_bll.GetModel(Convert.ToInt32(province));
            if (p_model != null)
            {
                _p += p_model.CityName+ "-";
            }
            p_model=p_bll.GetModel(Convert.ToInt32(city));
            if(p_model!=null)
            {
                _p += p_model.CityName +"-";
            }
            p_model=p_bll.GetModel(Convert.ToInt32(area));
            if(p_model!=null)
            {
                _p +=p_model.CityName;
            }
          return  _p;
        }
       protected void btnSave_Click(object sender, EventArgs e)
       {
           // The record is read again because fields do not keep their values between requests;
           // only State is taken from the form.
           model = bll.GetModelByID(Common.WebPage.PageRequest.GetQueryInt("id"));
           model.State = Convert.ToInt32(rabState.SelectedValue);
           model.ID = Common.WebPage.PageRequest.GetQueryInt("id");
           bll.Amend(model);
           ltlMsg.Text = "更新成功";
           pnlMsg.Visible = true;
           pnlMsg.CssClass = "actionOk";
       }
    }
}
