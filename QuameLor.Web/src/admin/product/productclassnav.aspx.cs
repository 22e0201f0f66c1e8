/*
 * Runs an admin page that lists product-class navigation entries, edits or adds one, and answers
 * script posts that delete or reorder an entry. On the first request, Page_Load renders the list
 * into Literal1. When the query string has an id, BandInfo also fills the form and keeps the
 * entry's NID in ViewState, so a later Save updates that entry instead of adding a new one. A form
 * post with an Option and a positive id is treated as a command: del or sort writes "ok", and
 * Response.End stops the page there. Save_Click saves the entry and then rebuilds the list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.BLL.Product;
using QuameLor.Web.UI;

namespace QuameLor.Web.admin.product
{
    public partial class productclassnav : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Command handling needs both a non-empty Option and a positive id; anything else
                // falls through to normal rendering.
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
                {
                    string option = Request.Form["Option"].Trim();                                  //操作方式
                    int id = PageRequest.GetFormInt("id");

                    if (option == "del")
                    {
                        del(id);
                    }
                    else if (option == "sort")
                    {
                        int Sort = PageRequest.GetFormInt("sort");
                        sort(id, Sort);
                    }
                    // Ending here sends the caller only what del or sort wrote, without any page
                    // markup. An Option other than del or sort ends with an empty response.
                    Response.End();
                }
                else
                {
                    Literal1.Text = GetList();

                    // A positive query-string id puts the form into edit mode for that entry.
                    if (PageRequest.GetInt("id") > 0)
                    {
                        BandInfo(PageRequest.GetInt("id"));
                    }

                    InitWebControl();
                }
            }
        }

        //获取列表
        protected string GetList()
        {
            SysParameter SysRs = new SysParameter();                        //得到系统参数            
            //设置表头
            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            table.AddHeadCol("5%", "序号");
            table.AddHeadCol("25%", "名称");
            table.AddHeadCol("35%", "所属分类");
            table.AddHeadCol("10%", "排序");
            table.AddHeadCol("20%", "操作");
            table.AddRow();

            ProductClassNav bll = new ProductClassNav();
            DataByPage db = bll.GetList();

            string str;
            using (SqlDataReader reader = db.DataReader)
            {
                int pageindex = PageRequest.GetInt("pageindex");
                // A page index below 1 falls back to page 1.
                if (pageindex < 1)
                {
                    pageindex = 1;
                }

                int intRowCount = 0;
                string rowCount = "";

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        intRowCount += 1;
                        // Serial numbers continue across pages at 15 per page. For example, the
                        // second row on pageindex 3 shows 15*2+2 = 32.
                        rowCount = (15 * (pageindex - 1) + intRowCount).ToString();
                        table.AddCol(rowCount);
                        table.AddCol(HttpUtility.HtmlEncode(reader["name"].ToString()));
                        // cid may hold several class ids; ProductClassName joins their names
                        // before encoding.
                        table.AddCol(HttpUtility.HtmlEncode(ProductClassName(reader["cid"].ToString())));
                        // On blur, the client-side Sort function receives the entry's nid and the
                        // sort value that was rendered.
                        table.AddCol(string.Format("<input id='sort{0}' value='{1}' size='5' onblur='Sort({0},{1})'/>", reader["nid"].ToString(), reader["sort"].ToString()));
                        table.AddCol(string.Format("<a href=productclassnav.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", reader["nid"].ToString()));
                        table.AddRow();
                    }
                }
            }

            // The paging toolbar from the query result is appended below the table.
            str = table.GetTable() + db.PageToolBar;

            //释放资源
            db.Dispose();
            db = null;
            return str;

        }


        private void del(int id)
        {
            ProductClassNav bll = new ProductClassNav();
            QuameLor.Model.Product.ProductClassNav mod = bll.GetModelID(id);
            // The delete runs only when the entry exists, but "ok" is written either way.
            if (mod != null)
            {
                bll.Delete(id);
            }
            Response.Write("ok");
        }
        private void sort(int id, int Sort)
        {
            ProductClassNav bll = new ProductClassNav();
            // Amend changes only the "sort" column of the entry with this id.
            bll.Amend(id, "sort", Sort);
            Response.Write("ok");
        }
        //保存
        protected void Save_Click(object sender, EventArgs e)
        {
            Save();
            // The list is rebuilt after saving so the saved values show at once.
            Literal1.Text = GetList();
        }

        //初始化控件带验证
        private void InitWebControl()
        {
            QuameLor.Common.WebPage.WebControl.Validate(this.txtProductClass, "选择商品分类的名称,您可以在前台导航条信息。", "isnull", "必填", "该项为必填项");
            QuameLor.Common.WebPage.WebControl.Validate(this.txtSort, "输入数字将作为显示的排列顺序", "isint", "必填", "该项为必填项");
            Form.Attributes.Add("onsubmit", "return CheckForm()");

            // The browser cannot edit the class name box; the class id itself travels in hfcid.
            this.txtProductClass.Attributes.Add("readonly", "readonly");
        }

        //绑定信息
        protected void BandInfo(int id)
        {
            ProductClassNav bll = new ProductClassNav();
            QuameLor.Model.Product.ProductClassNav model = bll.GetModelID(id);

            this.hfcid.Value = model.CID;
            this.txtProductClass.Text = ProductClassName(model.CID.ToString());
            this.txtName.Text = model.Name;
            this.txtSort.Text = model.Sort.ToString();
            // This stored NID is what makes Save update rather than add.
            this.ViewState["ID"] = model.NID;
        }

        protected string ProductClassName(string strId)
        {
            string ProductClassName = string.Empty;

            // A null or empty id string returns an empty name without querying.
            if (!string.IsNullOrEmpty(strId))
            {
                Productclass bll = new Productclass();
                DataTable dt = bll.GetMoreThanClassName(strId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(ProductClassName))
                    {
                        // Names are joined by commas in row order, so rows A and B give "A,B".
                        ProductClassName += "," + dt.Rows[i]["name"].ToString();
                    }
                    else
                    {
                        ProductClassName = dt.Rows[i]["name"].ToString();
                    }
                }
            }

            return ProductClassName;

        }

        //保存
        protected void Save()
        {
            ProductClassNav bll = new ProductClassNav();
            QuameLor.Model.Product.ProductClassNav model = new QuameLor.Model.Product.ProductClassNav();
            // An empty hidden class id is stored as "0".
            model.CID = !string.IsNullOrEmpty(this.hfcid.Value.Trim()) ? this.hfcid.Value.Trim() : "0";
            if (this.txtName.Text.Trim() != string.Empty)
            {
                model.Name = this.txtName.Text.Trim();
            }
            else
            {
                // A blank name falls back to the text of the class name box.
                model.Name = this.txtProductClass.Text.Trim();
            }
            model.Sort = StringHelper.StringToInt(this.txtSort.Text.Trim());

            // ViewState "ID" is set only by BandInfo, so its presence selects update over add.
            if (this.ViewState["ID"] != null)
            {
                model.NID = int.Parse(this.ViewState["ID"].ToString());
                bll.Update(model);

                this.ltlMsg.Text = "操作成功，已保存该信息";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionOk";
            }
            else
            {
                bll.Add(model);

                this.ltlMsg.Text = "操作成功，已保存该信息";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionOk";
                // After an add, only the class name box is cleared; the other fields keep their
                // values.
                this.txtProductClass.Text = string.Empty;
            }
        }
    }
}
