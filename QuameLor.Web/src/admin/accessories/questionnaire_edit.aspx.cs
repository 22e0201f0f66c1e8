/*
 * Declares the server controls of a questionnaire form page. Its Page_Load does nothing, so no
 * data is loaded or saved by this class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuameLor.Web.admin.accessories
{
    public class questionnaire_edit : System.Web.UI.Page
    {
        protected LinkButton btnSave;
        protected TextBox txtmc;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtms;
        protected TextBox TextBox1;
        protected CompareValidator CompareValidator1;
        protected RadioButtonList tp;
        protected TextBox txtqpj;
        protected RadioButtonList wjzt;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
