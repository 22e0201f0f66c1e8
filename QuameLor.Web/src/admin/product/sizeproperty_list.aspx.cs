/*
 * Runs an admin page for the size property rows of product classes. It renders them as an HTML
 * table and handles form posts that delete, re-sort or toggle one row, delete a class's rows, or
 * copy or move a class's size definitions to another class. A form post carrying both Option and
 * id is handled and ended before any rendering. A query string with is_ajax=1 instead takes an
 * inline rename and answers with a short JSON-like text. Otherwise the first, non-postback request
 * builds the table through GetList.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using QuameLor.Common;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.BLL.Product;
using QuameLor.Common.DataBase;
using Table = QuameLor.Common.WebPage.Table;

/// <summary>
/// 尺寸属性列表
/// </summary>


namespace QuameLor.Web.admin.product
{
    /// <summary>
    /// Code-behind for the size property list; the protected fields are bound to controls in the
    /// page markup.
    /// </summary>
    public class sizeproperty_list : System.Web.UI.Page
    {
        protected HyperLink returnLink;
        protected TextBox w_l_name;
        protected LinkButton btnSearch;
        /// <summary>
        /// Receives the full HTML table plus the pager markup produced by GetList.
        /// </summary>
        protected Literal lblList;

        /// <summary>
        /// Takes one of three paths per request: a form command, an ajax rename or an initial
        /// render. Postbacks that carry neither Option nor id fall through and leave the list to
        /// btnSearch_Click.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 数据处理
            // Option and id must both be non-empty for any command, even delAll, copyClass and
            // moveClass, which never read id.
            if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormString("id") != string.Empty)
            {
                // The raw form value is trimmed, so " del " still matches the comparisons below.
                string Option = Request.Form["Option"].Trim();
                int ID = PageRequest.GetFormInt("id");

                if (Option == "del")
                {

                    Del(ID.ToString());

                }
                else if (Option == "sort")
                {
                    int Sort = PageRequest.GetFormInt("SortID");
                    SetSort(ID, Sort);

                }
                else if (Option == "isuse")
                {
                    SetUse(ID);

                }
                // Plain if rather than else-if, but the option strings differ, so at most one
                // branch runs for a request.
                if (Option == "delAll")
                {
                    int cid = PageRequest.GetFormInt("cid");
                    delAll(cid);

                    // Redirect with endResponse true stops the request here, so the page reloads
                    // without the posted form and Response.End below is not reached.
                    Response.Redirect(Request.FilePath,true);
                }
                if (Option == "copyClass")
                {

                    int fcid = PageRequest.GetFormInt("cid");
                    int tocid = PageRequest.GetFormInt("tocid");
                    copyClass(fcid, tocid);
                    // Request.FilePath holds no query string, so "?" is always appended; with
                    // tocid 7 the browser reloads the list at "...sizeproperty_list.aspx?cid=7",
                    // showing the target class.
                    Response.Redirect(Request.FilePath + (Request.FilePath.IndexOf('?') > 0 ? "" : "?") + "cid=" + tocid, true);
                }
                if (Option == "moveClass")
                {

                    int fcid = PageRequest.GetFormInt("cid");
                    int tocid = PageRequest.GetFormInt("tocid");
                    moveClass(fcid, tocid);
                    Response.Redirect(Request.FilePath + (Request.FilePath.IndexOf('?') > 0 ? "" : "?") + "cid=" + tocid, true);
                }
                // Ends the response after del, sort, isuse or an unrecognised option, so the
                // client receives only the "ok" text written by the helper (or nothing).
                Response.End();
            }
            #endregion
            else if (PageRequest.GetQueryInt("is_ajax") == 1)
            {
                string result_data = string.Empty;
                // act names the edit; the posted "val" field (the new text) lands in the local
                // named id, and the posted integer "id" lands in val.
                string action = PageRequest.GetFormString("act");
                string id = PageRequest.GetFormString("val");
                int val = PageRequest.GetFormInt("id");
                // Needs non-empty text and a positive row id; otherwise, or for any act other than
                // edit_name, an empty body is sent.
                if (!string.IsNullOrEmpty(id) && val > 0)
                {

                    switch (action)
                    {
                        case "edit_name":
                            // Stripping "edit_" turns "edit_name" into "name", the column name
                            // handed to Amend together with the row id and new text.
                            int effect_rows_name = new ProSizeProperty().Amend(val, action.Replace("edit_", ""), id);
                            // Echoes the new text with single quotes backslash-escaped; error is 0
                            // when Amend reports at least one affected row, else 1. For val
                            // "O'Neil" and one row changed: {message:0,content:'O\'Neil',error:0}.
                            result_data = "{message:0,content:'" + id.Replace("'", "\\'") + "',error:" + (effect_rows_name > 0 ? "0" : "1") + "}";
                            break;
                    }

                }
                Response.ContentType = "application/x-json";
                Response.Write(result_data);
                Response.End();
            }
            #region 页面反馈
            else if (!this.Page.IsPostBack)
            {
                // Only the first GET renders here; search postbacks render through
                // btnSearch_Click.
                this.lblList.Text = GetList();


            }
            #endregion
        }

        #region 获取列表
        /// <summary>
        /// 获取列表
        /// </summary>
        protected string GetList()
        {

            // A cid query value above 0 narrows the list to that class; the base " 1=1 " lets each
            // condition be appended with " and ".
            int cid = PageRequest.GetInt("cid");
            string filter = " 1=1 ";

            TemplateAction.Data.Product tagpro = new TemplateAction.Data.Product();


            if (cid > 0)
            {
                filter += " and " + tagpro.FilterClass(cid);
            }

            Table SpClass = new Table();

            ProSizeProperty bll = new ProSizeProperty();
            // The returned DataByPage carries both the reader over the current page and the pager
            // markup used at the end.
            DataByPage modelList = bll.GetList(filter);

            SpClass.AddHeadCol("", "序号");
            SpClass.AddHeadCol("", "类别");
            SpClass.AddHeadCol("", "尺码属性名");
            SpClass.AddHeadCol("", "是否可用");          
            SpClass.AddHeadCol("", "操作");
            SpClass.AddRow();
            using (SqlDataReader dataReader = modelList.DataReader)
            {
                // Page indexes below 1, including a missing value, are treated as page 1.
                int pageIndex = PageRequest.GetInt("pageindex");
                if (pageIndex < 1)
                    pageIndex = 1;
                int i = 0;
                if (dataReader != null)
                    while (dataReader.Read())
                    {
                        i++;
                        // Row numbers assume 15 rows per page: on page 3 the second row is 15 * 2
                        // + 2 = 32.
                        string count = ((15 * (pageIndex - 1)) + i).ToString();

                        // The label's cid attribute actually carries the row id, and sort holds
                        // the current sort value shown in the tooltip.
                        SpClass.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", count, dataReader["id"].ToString(), dataReader["sort"].ToString()));
                        Productclass sclass = new Productclass();
                        // Looks up the class once per row; a class that no longer resolves shows
                        // "-" instead of a link.
                        Model.Product.Productclass sc = sclass.GetModelID(Convert.ToInt32(dataReader["cid"].ToString()));
                        if (sc != null)
                        {
                            SpClass.AddCol("<a href=?cid=" + dataReader["cid"].ToString() + ">" + sc.Name + "</a>");

                        }
                        else
                        {
                            SpClass.AddCol("-");
                        }
                        // The name is HTML-encoded before display; clicking it starts the inline
                        // edit that posts back as the edit_name ajax call.
                        SpClass.AddCol(string.Format("<span onmouseover=\"listTable.over(this)\" onmouseout=\"listTable.out(this)\" onclick=\"listTable.edit(this, 'edit_name', {0})\">{1}</span>", dataReader["id"].ToString(), HttpUtility.HtmlEncode(dataReader["name"].ToString())));

                        // The state value doubles as the image file name and the isuse attribute,
                        // so each state needs a matching gif.
                        SpClass.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", dataReader["id"].ToString(), dataReader["state"].ToString()));
                        SpClass.AddCol(string.Format("<a href='sizeproperty_edit.aspx?id={0}&cid={1}'>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", dataReader["id"].ToString(), dataReader["cid"].ToString()));
                        SpClass.AddRow();
                    }
            }


            // The pager markup comes after the table; the reader is already closed by the using
            // block, then the page data is disposed.
            string str = SpClass.GetTable() + modelList.PageToolBar;
            modelList.Dispose();

            modelList = null;
            return str;
        }
        #endregion

        #region 操作
        /// <summary>
        /// 删除
        /// </summary>
        private void Del(string id)
        {

            ProSizeProperty bll = new ProSizeProperty();
            // Always writes "ok"; the outcome of Delete is not checked here.
            bll.Delete(id);
            Response.Write("ok");

        }

        private void delAll(int cid)
        {

            ProSizeProperty bll = new ProSizeProperty();
            // Removes every size property row of the given class through the business layer.
            bll.DeleteClass(cid);

        }
        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sort"></param>
        private void SetSort(int id, int sort)
        {

            ProSizeProperty bll = new ProSizeProperty();
            // Writes the posted sort value into the row's sort column.
            bll.Amend(id, "sort", sort);
            Response.Write("ok");
        }

        /// <summary>
        /// 设置可用状态
        /// </summary>
        /// <param name="id"></param>
        private void SetUse(int id)
        {

            ProSizeProperty bll = new ProSizeProperty();
            Model.Product.ProSizeProperty model = bll.GetModelByID(id);
            // Flips the state: 0 becomes 1, and any other value, not only 1, becomes 0.
            if (model.State == 0)
            {
                bll.Amend(id, "state", 1);
                Response.Write("ok");
            }
            else
            {
                bll.Amend(id, "state", 0);
                Response.Write("ok");
            }

        }
        #endregion
        /// <summary>
        /// Re-renders using cid and pageindex from the request URL.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            this.lblList.Text = GetList();
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; null
            // yields an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Moves the size property definition of class cid to tocid, then deletes each source
        /// property row. Size rows and size values are carried over only when the target class has
        /// none of its own.
        /// </summary>
        private void moveClass(int cid, int tocid)
        {
            string order = "sort asc";
            string filter = string.Empty;
            TemplateAction.Data.Product tagpro = new TemplateAction.Data.Product();
            // Both class ids must be positive and different; otherwise nothing is changed.
            if (cid > 0 && tocid > 0 && cid != tocid)
            {
                // Selects only the property rows whose filed is the size label, for the source
                // class.
                filter += " and filed='尺码' and cid=" + cid;
            }
            else
            {
                return;
            }
            ProductPropery bll = new ProductPropery();
            // The record count from tagpro is passed as the page size argument.
            DataByPage modelList = bll.GetList(order, tagpro.RecordCount, filter);

            ProductPropery nbll = new ProductPropery();

            using (SqlDataReader dataReader = modelList.DataReader)
            {
                if (dataReader != null)
                    while (dataReader.Read())
                    {
                        Model.Product.productproperty model = new Model.Product.productproperty();
                        model.CID = tocid.ToString();
                        model.Filed = dataReader["filed"].ToString();
                        model.Datavalue = dataReader["datavalue"].ToString();
                        model.IsRequire = StringHelper.StringToInt(dataReader["isrequire"].ToString());
                        model.Type = StringHelper.StringToInt(dataReader["type"].ToString());
                        model.Sort = StringHelper.StringToInt(dataReader["sort"].ToString());
                        model.State = StringHelper.StringToInt(dataReader["state"].ToString());

                        // A non-null reader for the target class and the same filed counts as an
                        // existing row, so the target row is updated rather than duplicated.
                        if (bll.GetList(order, tagpro.RecordCount, " and cid=" + tocid + " and filed='" + SqlText(model.Filed) + "'").DataReader != null)
                            nbll.Update(model);
                        else
                            nbll.Add(model);

                        #region 属性值
                        // Always true given the filter above, so each matched row also carries
                        // over the class's size rows and values.
                        if (model.Filed == "尺码")
                        {
                            ProSizeProperty sizebll = new ProSizeProperty();
                            DataByPage sizeList = sizebll.GetList("cid=" + cid);
                            if (sizeList.DataReader != null)
                            {
                                DataByPage datatopList = sizebll.GetList("cid=" + tocid);
                                // Copies only into an empty target; if tocid already has size
                                // rows, nothing is copied and the source rows stay in place.
                                if (datatopList.DataReader == null)
                                {
                                    while (sizeList.DataReader.Read())
                                    {
                                        Model.Product.ProSizeProperty nsize = new Model.Product.ProSizeProperty();
                                        nsize.Cid = tocid;
                                        nsize.Name = sizeList.DataReader["name"].ToString();
                                        nsize.Sort = Convert.ToInt32(sizeList.DataReader["sort"].ToString());
                                        nsize.State = Convert.ToInt32(sizeList.DataReader["state"].ToString());
                                        sizebll.Add(nsize);
                                    }
                                    // Runs after every source row is added to the target, so the
                                    // source class is emptied only once its rows exist under
                                    // tocid.
                                    sizebll.DeleteClass(cid);
                                }
                                ProSize valuebll = new ProSize();
                                DataByPage valueList = valuebll.GetList("cid=" + cid);
                                if (valueList.DataReader != null)
                                {
                                    DataByPage valuetopList = valuebll.GetList("cid=" + tocid);
                                    if (valuetopList.DataReader == null)
                                    {
                                        while (valueList.DataReader.Read())
                                        {
                                            Model.Product.ProSize nvalue = new Model.Product.ProSize();
                                            nvalue.Cid = tocid;
                                            nvalue.Name = valueList.DataReader["name"].ToString();
                                            nvalue.Sort = Convert.ToInt32(valueList.DataReader["sort"].ToString());
                                            nvalue.State = Convert.ToInt32(valueList.DataReader["state"].ToString());
                                            valuebll.Add(nvalue);
                                        }
                                        // Same rule for size values: they move only when the
                                        // target has none, and the source values are deleted after
                                        // the copy.
                                        valuebll.DeleteClass(cid);
                                    }
                                }
                            }
                        }
                        #endregion
                        // Removes the source property row last, after its data and size rows were
                        // written to the target.
                        nbll.Delete(StringHelper.StringToInt(dataReader["id"].ToString()));
                    }
            }
        }
        /// <summary>
        /// Same steps as moveClass, but nothing is deleted: the source class keeps its property
        /// row, size rows and size values.
        /// </summary>
        private void copyClass(int cid, int tocid)
        {
            string order = "sort asc";
            string filter = string.Empty;
            TemplateAction.Data.Product tagpro = new TemplateAction.Data.Product();
            // Rejects equal or non-positive class ids before touching any data.
            if (cid > 0 && tocid > 0 && cid != tocid)
            {
                filter += " and filed='尺码' and cid=" + cid;
            }
            else
            {
                return;
            }
            ProductPropery bll = new ProductPropery();
            DataByPage modelList = bll.GetList(order, tagpro.RecordCount, filter);

            ProductPropery nbll = new ProductPropery();
            using (SqlDataReader dataReader = modelList.DataReader)
            {
                if (dataReader != null)
                    while (dataReader.Read())
                    {
                        Model.Product.productproperty model = new Model.Product.productproperty();
                        model.CID = tocid.ToString();
                        model.Filed = dataReader["filed"].ToString();
                        model.Datavalue = dataReader["datavalue"].ToString();
                        model.IsRequire = StringHelper.StringToInt(dataReader["isrequire"].ToString());
                        model.Type = StringHelper.StringToInt(dataReader["type"].ToString());
                        model.Sort = StringHelper.StringToInt(dataReader["sort"].ToString());
                        model.State = StringHelper.StringToInt(dataReader["state"].ToString());

                        // Updates the target's existing row of the same filed, or adds one when
                        // the lookup returns no reader.
                        if (bll.GetList(order, tagpro.RecordCount, " and cid=" + tocid + " and filed='" + SqlText(model.Filed) + "'").DataReader != null)
                            nbll.Update(model);
                        else
                            nbll.Add(model);

                        #region 属性值
                        if (model.Filed == "尺码")
                        {
                            ProSizeProperty sizebll = new ProSizeProperty();
                            DataByPage sizeList = sizebll.GetList("cid=" + cid);
                            if (sizeList.DataReader != null)
                            {
                                DataByPage datatopList = sizebll.GetList("cid=" + tocid);
                                // Size rows are copied only when the target class has none, so
                                // repeating the copy adds no duplicates.
                                if (datatopList.DataReader == null)
                                {
                                    while (sizeList.DataReader.Read())
                                    {
                                        Model.Product.ProSizeProperty nsize = new Model.Product.ProSizeProperty();
                                        nsize.Cid = tocid;
                                        nsize.Name = sizeList.DataReader["name"].ToString();
                                        nsize.Sort = Convert.ToInt32(sizeList.DataReader["sort"].ToString());
                                        nsize.State = Convert.ToInt32(sizeList.DataReader["state"].ToString());
                                        sizebll.Add(nsize);
                                    }
                                }
                                ProSize valuebll = new ProSize();
                                DataByPage valueList = valuebll.GetList("cid=" + cid);
                                if (valueList.DataReader != null)
                                {
                                    DataByPage valuetopList = valuebll.GetList("cid=" + tocid);
                                    // Values follow the same rule: copied only into a class that
                                    // has no size values yet.
                                    if (valuetopList.DataReader == null)
                                    {
                                        while (valueList.DataReader.Read())
                                        {
                                            Model.Product.ProSize nvalue = new Model.Product.ProSize();
                                            nvalue.Cid = tocid;
                                            nvalue.Name = valueList.DataReader["name"].ToString();
                                            nvalue.Sort = Convert.ToInt32(valueList.DataReader["sort"].ToString());
                                            nvalue.State = Convert.ToInt32(valueList.DataReader["state"].ToString());
                                            valuebll.Add(nvalue);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
            }
        }
    }
}
