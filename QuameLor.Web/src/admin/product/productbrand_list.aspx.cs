/*
 * Admin page that lists product brands and handles edits to them from the list. On a first load it
 * serves one of three request kinds. Form posts with an "Option" and a positive "id" run delete,
 * sort or recommend-state changes and reply "ok". Requests with is_ajax=1 save an inline name edit
 * and reply with a small object text. All other requests render the paged brand table, and
 * postbacks always fall through to that rendering. Each handler creates its own ProductBrand
 * instance. The "edit_name" action written into each name cell is what ties the table to the
 * inline-edit branch.
 */
using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.BLL.Product;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.Common.DataBase;
using QuameLor.Web.UI;

namespace QuameLor.Web.admin.product
{
    public class productbrand_list : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal Literal1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // "isState" is checked in a separate if rather than an else-if, but Option holds a
                // single value, so at most one branch runs. The return after Response.End keeps
                // the list from being built.
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
                {
                    string Option = Request.Form["Option"].Trim();
                    int Id = PageRequest.GetFormInt("id");
                    if (Option == "del")
                    {
                        del(Id);
                    }
                    else if (Option == "sort")
                    {
                        int Sort = PageRequest.GetFormInt("sort");
                        sort(Id, Sort);
                    }
                    if (Option == "isState")
                    {
                        // For isState, the new state comes from the "value" form field and is
                        // stored as given, not toggled.
                        int state = PageRequest.GetFormInt("value");
                        isState(Id, state);
                    }
                    Response.End();
                    return;
                }



                if (PageRequest.GetQueryInt("is_ajax") == 1)
                {
                    string result = "";

                    string act = PageRequest.GetFormString("act");
                    string val = PageRequest.GetFormString("val");
                    int id = PageRequest.GetFormInt("id");
                    // Only a non-empty val with a positive id is acted on. Any other act, or
                    // missing input, sends an empty body with the JSON content type.
                    if (!string.IsNullOrEmpty(val) && id > 0)
                    {
                        switch (act)
                        {
                            case "edit_name":
                                // The column name is taken from the action by stripping "edit_",
                                // so "edit_name" updates the name column.
                                int i = new ProductBrand().Amend(id, act.Replace("edit_", ""), val);
                                // The echoed value is HTML-encoded and then
                                // JavaScript-string-encoded, so it can sit inside the single
                                // quotes and still display as text. The error field is 0 when
                                // Amend returns a positive count and 1 otherwise.
                                result = "{message:0,content:'" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(val)) + "',error:" + (i > 0 ? 0 : 1) + "}";
                                break;
                        }
                    }

                    Response.ContentType = "application/x-json";
                    Response.Write(result);
                    Response.End();

                    return;
                }
            }

            // This line is reached on every postback and on a first load that carries no command.
            Literal1.Text = GetList();
        }


        protected string GetList()
        {
            int cid = PageRequest.GetFormInt("cid");
            string orderby = PageRequest.GetFormString("orderfield");
            // Only a negative page size is replaced by 15; any other value, including 0, is passed
            // to GetList unchanged.
            int PageSize = PageRequest.GetQueryInt("pagesize");
            if (PageSize < 0) PageSize = 15;

            // orderby must be a comma-separated list of names made of word characters, dots or
            // brackets, each with an optional asc or desc. For example, "name desc, sort" passes,
            // while anything with other punctuation falls back to "sort asc".
            if (string.IsNullOrEmpty(orderby) || !Regex.IsMatch(orderby, @"^\s*[\w\.\[\]]+(\s+(asc|desc))?(\s*,\s*[\w\.\[\]]+(\s+(asc|desc))?)*\s*$", RegexOptions.IgnoreCase))
                orderby = "sort asc";

            string wheres = string.Empty;
            var templateAction = new QuameLor.TemplateAction.Data.Product();
            if (cid > 0)
            {
                // The where text starts empty, so the class filter always begins with " and ".
                wheres += " and " + templateAction.FilterClass(cid);
            }
            var sysp = new SysParameter();
            QuameLor.Common.WebPage.Table t = new QuameLor.Common.WebPage.Table();
            ProductBrand bll = new ProductBrand();
            DataByPage db = bll.GetList(orderby, PageSize, wheres);
            t.AddHeadCol("5%", "序号");
            t.AddHeadCol("25%", "text-align:left", "品牌名称");
            t.AddHeadCol("35%", "所属分类");
            t.AddHeadCol("5%", "状态");
            t.AddHeadCol("20%", "操作");
            t.AddRow();
            using (SqlDataReader reader = db.DataReader)
            {
                int pageindex = PageRequest.GetInt("pageindex");
                if (pageindex < 1)
                {
                    pageindex = 1;
                }
                int i = 0;
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        i++;
                        // The running number assumes 15 rows per page, whatever PageSize is: on
                        // page 2 the first row gets 16.
                        string ssid = (15 * (pageindex - 1) + i).ToString();
                        string bid = reader["bid"].ToString();
                        // Hovering this span previews the brand image through showPic, using
                        // DummyPaht as a prefix to the stored image path.
                        string imgstr = "<span style=\"float:left\" onmouseover=\"this.className='pic_btn_over';showPic('" + sysp.DummyPaht + reader["image"].ToString() + "',event,null,[300,100,true]);\" onmouseout=\"this.className='pic_btn';hiddenPic(event);\" onmouseup=\"\" class=\"pic_btn\"> </span>";
                        t.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", ssid, bid, reader["sort"].ToString()));
                        // Clicking the name calls listTable.edit with 'edit_name' and the brand
                        // id, which leads to the is_ajax branch above.
                        t.AddCol("text-align:left", "", string.Format("{2} <span onclick=\"listTable.edit(this, 'edit_name', {0})\" onmouseover=\"listTable.over(this)\" onmouseout=\"listTable.out(this)\">{1}</span>", bid, HttpUtility.HtmlEncode(reader["name"].ToString()), imgstr));
                        t.AddCol(ProductClassName(reader["cid"].ToString()));
                        // The icon file is named after the raw isrecommend value, and the isState
                        // handler reads the cid and isstate attributes.
                        t.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否使用\" style=\"cursor:pointer;\" onclick=\"isState(this)\" cid=\"{0}\" isstate=\"{1}\"/>", bid, reader["isrecommend"].ToString()));
                        t.AddCol(string.Format("<a href=productbrand_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", bid));
                        t.AddRow();
                    }
                }

            }
            string s = t.GetTable() + db.PageToolBar;
            db.Dispose();
            db = null;
            return s;
        }

        /// <summary>
        /// 根据商品类别id取得 name
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        protected string ProductClassName(string strId)
        {
            // Class names are joined with commas, so rows "A" and "B" give "A,B". An empty id, or
            // no non-empty names, leaves the no-category label.
            string Name = string.Empty;
            string result = "暂无归类";
            if (!string.IsNullOrEmpty(strId))
            {
                var bll = new Productclass();
                var dt = bll.GetMoreThanClassName(strId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(Name))
                    {
                        Name += "," + dt.Rows[i]["name"].ToString();
                    }
                    else
                    {
                        Name = dt.Rows[i]["name"].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(Name))
                {
                    result = Name;
                }
            }
            return result;
        }

        private void del(int id)
        {
            ProductBrand bll = new ProductBrand();
            // The brand's image file under the site root is deleted before the record. "ok" is
            // written even when no brand has that id.
            QuameLor.Model.Product.ProductBrand Model = bll.GetModelID(id);
            if (Model != null)
            {
                if (Model.Images != string.Empty)
                {
                    FileHelper fil = new FileHelper();
                    fil.DeleteFile(Server.MapPath("~/" + Model.Images));
                }
                bll.Delete(id);
            }
            Response.Write("ok");
        }

        private void sort(int id, int Sort)
        {
            ProductBrand bll = new ProductBrand();
            bll.Amend(id, "sort", Sort);
            Response.Write("ok");
        }

        private void isState(int id, int value)
        {
            ProductBrand bll = new ProductBrand();
            bll.Amend(id, "isrecommend", value);
            Response.Write("ok");
        }
    }
}
