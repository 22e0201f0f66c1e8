/*
 * Admin list page for measuring units that answers three kinds of first request. A form post with
 * a non-empty "Option" and a positive "id" deletes a unit or changes its sort value, writes "ok"
 * and ends the response. A request with "is_ajax=1" renames a unit and returns a JSON-like status
 * string. Any other request renders the HTML table of units and the page bar into Literal1. Each
 * row's markup calls the client functions listTable.edit and Del, which post back to this same
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuameLor.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.Common;
using QuameLor.Common.DataBase;
using QuameLor.Model;
using QuameLor.BLL;
using System.Data.SqlClient;

namespace QuameLor.Web.admin.product {
    /// <summary>
    /// 描述：计量单位
    /// </summary>
    public partial class productunit_list : System.Web.UI.Page {
        #region 页面加载动作
        protected void Page_Load(object sender, System.EventArgs e) {
            if (!this.IsPostBack) {
                // An Option other than "del" or "sort" still ends the response, with an empty
                // body.
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0) {
                    string Option = Request.Form["Option"].Trim();
                    int id = PageRequest.GetFormInt("id");

                    if (Option == "del") {
                        del(id);
                    }
                    else if (Option == "sort") {
                        int Sort = PageRequest.GetFormInt("sort");
                        sort(id,Sort);
                    }
                    // Ending here keeps the list HTML from being appended after "ok".
                    Response.End();
                }

                //如果是异步请求将执行下面的代码
                else if (PageRequest.GetQueryInt("is_ajax") == 1) {
                    string result = "";
                    string act = PageRequest.GetFormString("act");
                    string val = PageRequest.GetFormString("val");
                    int id = PageRequest.GetFormInt("id");

                    // An empty val or an id of 0 or less skips the switch, so the response body is
                    // empty.
                    if (!string.IsNullOrEmpty(val) && id>0)
                    {
                        switch (act)
                        {
                            case "edit_name":
                                QuameLor.BLL.Product.ProductUnit bllProductUnit = new QuameLor.BLL.Product.ProductUnit();
                                QuameLor.Model.Product.ProductUnit modelProductUnit = bllProductUnit.GetModelID(id);
                                modelProductUnit.Name = val;
                                int _int = bllProductUnit.Update(modelProductUnit);
                                // val is HTML-encoded, then JavaScript-string-encoded, so it is
                                // safe inside the single-quoted content value. error is 0 when
                                // Update returns a count above 0 and 1 otherwise.
                                result = "{message:0,content:'" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(val)) + "',error:" + (_int > 0 ? "0" : "1") + "}";
                                break;
                            default:
                                break;
                        }
                    }
                    Response.ContentType = "application/x-json";
                    Response.Write(result);
                    Response.End();
                }
                else {
                    //输出列表
                    Literal1.Text = this.GetList();
                }
            }
        }
        #endregion

        #region 计量单位列表
        protected string GetList() {
            QuameLor.Common.WebPage.Table TableList = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Product.ProductUnit bll = new QuameLor.BLL.Product.ProductUnit();
            // The returned object supplies both the row reader and the page toolbar HTML used
            // below.
            DataByPage pageInfo = bll.GetList();

            TableList.AddHeadCol("5%", "序号");
            TableList.AddHeadCol("25%", "单位名称");
            TableList.AddHeadCol("20%", "操作");
            TableList.AddRow();

            // The using block closes the reader once all rows are written.
            using (SqlDataReader reader = pageInfo.DataReader) {
                int PageIndex = PageRequest.GetInt("pageindex");
                // A page index below 1 falls back to page 1.
                if (PageIndex < 1) PageIndex = 1;
                int i = 0;
                if (reader != null) {
                    while (reader.Read()) {
                        i++;
                        // The row number continues across pages at 15 rows each: the third row on
                        // page 3 is 15*(3-1)+3 = 33.
                        string id = (15 * (PageIndex - 1) + i).ToString();
                        string unitId = reader["id"].ToString();
                        string name = HttpUtility.HtmlEncode(reader["name"].ToString());

                        // The label carries the unit id in cid and its sort value in both sort and
                        // title.
                        TableList.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", id, unitId, reader["sort"].ToString()));
                        // The 'edit_name' act passed here is the one the ajax branch above
                        // handles.
                        TableList.AddCol(string.Format("<span onclick=\"listTable.edit(this, 'edit_name', {0})\" onmouseover=\"listTable.over(this);\" onmouseout=\"listTable.out(this);\">{1}</span>",unitId,name));
                        TableList.AddCol(string.Format("<a href=productunit_edit.aspx?id={0}>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", unitId));
                        TableList.AddRow();
                    }
                }
            }
            string strTable = TableList.GetTable();
            string strPageBar = pageInfo.PageToolBar;
            string strPageList = strTable + strPageBar;
            // The toolbar is read before Dispose, because it comes from the same object.
            pageInfo.Dispose();
            pageInfo = null;
            return strPageList;
        }
        #endregion

        #region 删除
        private void del(int id) {
            QuameLor.BLL.Product.ProductUnit bll = new QuameLor.BLL.Product.ProductUnit();
            // "ok" is written whatever Delete returns.
            bll.Delete(id);
            Response.Write("ok");
        }
        #endregion

        #region 排序
        private void sort(int id,int Sort) {
            QuameLor.BLL.Product.ProductUnit bll = new QuameLor.BLL.Product.ProductUnit();
            // Loading the full model first and changing only Sort means Update writes the other
            // fields back unchanged.
            QuameLor.Model.Product.ProductUnit model = bll.GetModelID(id);
            model.Sort = Sort;
            bll.Update(model);
            Response.Write("ok");
        }
        #endregion
    }
}
