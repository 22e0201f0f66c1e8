/*
 * Shows gift groups with State=1 in a table from which a group is picked by click or double-click,
 * handled by client script. GetList builds the table and places it in Literal1. It runs on every
 * load and again when the search button fires.
 */
namespace QuameLor.Web.admin.include
{
    using BLL.Product;
    using Common.DataBase;
    using Common.WebPage;
    using System;
    using System.Data.SqlClient;

    public partial class selprogiftgroup : System.Web.UI.Page
    {
        /// <summary>
        /// Set from the w_s_pro_Designation query value on first load only. On postbacks it stays
        /// empty.
        /// </summary>
        protected string str = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.str = PageRequest.GetQueryString("w_s_pro_Designation");
            }
            this.GetList();
        }

        #region 方法

        protected void GetList()
        {
            //初始化table对象，样式自定义
            Table table = new Table();
            ProGiftGroup bll = new ProGiftGroup();
            DataByPage dataPage = bll.GetList(" State=1");
            //表头
            table.AddHeadCol("90%", "类型名称");
            table.AddHeadCol("10%", "ID");
            table.AddRow();
            using (SqlDataReader dr = dataPage.DataReader)
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        // The group name is JavaScript-string-encoded and then attribute-encoded
                        // for the onClick argument. For the visible text it is HTML-encoded.
                        table.AddCol("<span id='" + dr["id"].ToString() + "' style='cursor:pointer' ondblclick=\"ReturnValue();\" onClick=\"SelectLable(this);sFiles('" + dr["id"].ToString() + "','" + System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode(dr["GroupName"].ToString())) + "');\">" + System.Web.HttpUtility.HtmlEncode(dr["GroupName"].ToString()) + "</span>");
                        table.AddCol(dr["id"].ToString());
                        table.AddRow();
                    }
                }
            }
            string code = table.GetTable() + dataPage.PageToolBar;
            dataPage.Dispose();
            dataPage = null;

            this.Literal1.Text = code;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Runs GetList a second time, after the call already made in Page_Load.
        /// </summary>
        protected void lbSearch_Click(object sender, EventArgs e)
        {
            this.GetList();
        }

        #endregion
    }
}
