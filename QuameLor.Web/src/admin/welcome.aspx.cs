using System;
using System.Xml;
using System.Web;
using QuameLor.Common.DataBase;
using QuameLor.Web.UI;

namespace QuameLor.Web.admin
{
    public class admin_welcome : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label lblCopyright;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;

        public SysParameter sp = new SysParameter();
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                lblCopyright.Text = sp.Copyright + " - 版本" + sp.Versions;
                // COUNT(*) always returns one value, so each label shows a number, 0 for an empty
                // table.
                Label1.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_product").ToString();
                Label2.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_productclass").ToString();
                Label3.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_orders").ToString();
                Label4.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_cart").ToString();
                Label5.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_memberaccount").ToString();
                Label6.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_proaskreply Where State=0").ToString();
                Label7.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_procomment Where state=0").ToString();
                Label8.Text = SQLServerHelper.GetSingle("Select COUNT(*) From mx_orders Where OrderStatus=0").ToString();
                // SUM over no rows yields SQL NULL. A failure to convert it, build the URL or
                // fetch it is swallowed by the empty catch, so the page still renders.
                try
                {
                    //用户登录浏览统计
                    string statisticsStr = Convert.ToInt32(SQLServerHelper.GetSingle("Select Sum(LoginTimes) From mx_memberaccount").ToString()) + ",";//用户登录数
                    // The string holds login total, product count, order total and member count in
                    // that order, e.g. "120,35,980.50,12".
                    statisticsStr = statisticsStr + Label1.Text + ",";//商品数
                    statisticsStr = statisticsStr + Convert.ToDecimal(SQLServerHelper.GetSingle("Select Sum(fanlPrice) From mx_orders").ToString()) + ",";//订单总金额
                    statisticsStr += Label5.Text;//用户数量
                    XmlDocument doc = new XmlDocument();
                    // The scheme is chosen by whether SERVER_PROTOCOL contains "https", and
                    // HTTP_HOST is appended after it.
                    string httphostUrl = HttpContext.Current.Request.ServerVariables["SERVER_PROTOCOL"].ToLower().Contains("https") ? "https://" : "http://";
                    httphostUrl += HttpContext.Current.Request.ServerVariables["HTTP_HOST"];//当前系统绑定域名
                    string str = "http://api.vendor.example/api.ashx?adminlogin=" + HttpUtility.UrlEncode(httphostUrl) + "&view=" + HttpUtility.UrlEncode(statisticsStr);
                    // Load fetches the URL and parses the reply as XML. The document is then
                    // dropped, so only the request itself has an effect; a non-XML reply throws
                    // and is caught.
                    doc.Load(str);
                    doc = null;
                }
                catch { }
            }
        }

    }
}
