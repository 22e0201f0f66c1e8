/*
 * Admin page that lists product size records and handles the actions on them, choosing one of
 * three modes per request. A form post that carries both "Option" and "id" runs one action
 * (delete, sort, toggle use, delete a whole class, or copy or move a class's size setup), writes
 * "ok" or redirects, and ends the response. A query with is_ajax=1 edits one cell of a record's
 * size grid and answers with a JSON-like string. Otherwise the first load renders the paged table
 * through GetList, which calls BandNameValueInfo to draw each record's grid. The grid is held in
 * one name string: rows split by ';' and cells by ','.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

using QuameLor.TemplateAction.Data;
using QuameLor.Common;
using QuameLor.Common.Common;
using QuameLor.BLL.Product;

namespace QuameLor.Web.admin.product
{
    public partial class size_list : System.Web.UI.Page
    {
        /// <summary>
        /// Tests the modes in order. Any post with both Option and id non-empty is taken as an
        /// action, even when is_ajax=1 is also in the query string.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The class-level options (delAll, copyClass, moveClass) read cid and tocid, but they
            // also need a non-empty id, or they fall through to the later branches.
            if (QuameLor.Common.WebPage.PageRequest.GetFormString("Option") != String.Empty
                && QuameLor.Common.WebPage.PageRequest.GetFormString("id") != String.Empty)
            {
                // Option is compared with exact, case-sensitive strings; an unknown value does
                // nothing and only ends the response.
                string option = Request.Form["Option"].Trim();
                int id = QuameLor.Common.WebPage.PageRequest.GetFormInt("id");
                // del, sort and isuse each write "ok" as the whole reply, because Response.End
                // follows.
                if (option == "del")
                {
                    Del(id.ToString());
                }
                else if (option == "sort")
                {
                    // SortID goes through GetFormInt, so the value stored as the sort number is
                    // whatever integer that helper returns for a missing or non-numeric field.
                    int sort = QuameLor.Common.WebPage.PageRequest.GetFormInt("SortID");
                    SetSort(id, sort);
                }
                else if (option == "isuse")
                {
                    // Flips the record's state between 0 and 1; see SetUse.
                    SetUse(id);
                }
                // The redirect with endResponse true stops the request here, so the Response.End
                // below is never reached for this option.
                if (option == "delAll")
                {
                    delAll(QuameLor.Common.WebPage.PageRequest.GetFormInt("cid"));
                    Response.Redirect(Request.FilePath, true);
                }
                // Copies the source class's size setup into the target class, then shows the list
                // filtered to the target class.
                if (option == "copyClass")
                {
                    int cid = QuameLor.Common.WebPage.PageRequest.GetFormInt("cid");
                    int tocid = QuameLor.Common.WebPage.PageRequest.GetFormInt("tocid");
                    copyClass(cid, tocid);
                    // FilePath holds no query string, so "?" is added. For example, tocid 7 gives
                    // "/…/size_list.aspx?cid=7".
                    Response.Redirect(Request.FilePath + (Request.FilePath.IndexOf('?') > 0 ? "" : "?") + "cid=" + tocid.ToString(), true);
                }
                // Same as copyClass, but the source class's size rows are removed afterwards; see
                // moveClass.
                if (option == "moveClass")
                {
                    int cid = QuameLor.Common.WebPage.PageRequest.GetFormInt("cid");
                    int tocid = QuameLor.Common.WebPage.PageRequest.GetFormInt("tocid");
                    moveClass(cid, tocid);
                    Response.Redirect(Request.FilePath + (Request.FilePath.IndexOf('?') > 0 ? "" : "?") + "cid=" + tocid.ToString(), true);
                }
                // Stops the page for del, sort, isuse and unknown options, so no list HTML follows
                // the "ok" text.
                Response.End();
            }
            else if (QuameLor.Common.WebPage.PageRequest.GetQueryInt("is_ajax") == 1)
            {
                // result stays empty when the guard below fails or act is not edit_name, so the
                // client then receives an empty body.
                string result = string.Empty;
                //需要修改的字段
                string fild = QuameLor.Common.WebPage.PageRequest.GetFormString("act");
                //修改后的值
                string value = QuameLor.Common.WebPage.PageRequest.GetFormString("val");
                //Product.ProSize 記錄號
                int id = QuameLor.Common.WebPage.PageRequest.GetFormInt("id");

                // Rejects an empty new value or a non-positive id before any lookup, so a cell
                // can't be set to an empty string through this path.
                if (!string.IsNullOrEmpty(value) && id > 0)
                {
                    switch (fild)
                    {
                        case "edit_name":
                            //取 改前的值
                            string nameValue = new ProSize().GetModelByID(id).Name;
                            //找到start
                            int start = Convert.ToInt32(QuameLor.Common.WebPage.PageRequest.GetFormString("params").Split(',')[0]);
                            // params holds "row,cell" as chosen in the grid. For example, "1,2"
                            // means the second ';' row and its third ',' cell, where cell 0 is the
                            // row label.
                            int end = Convert.ToInt32(QuameLor.Common.WebPage.PageRequest.GetFormString("params").Split(',')[1]);
                            // Example: the name is "S,1,2;M,3,4", params is "1,2" and val is "5".
                            // Row 1 becomes ["M","3","4"].
                            string[] nameValuesArr = nameValue.Split(';');
                            //修改前的數組
                            string[] _nameValuesArr = nameValuesArr[start].Split(',');
                            // Strips the separators and quotes so that the new value can't add
                            // rows or cells or break the stored string. In the example, cell 2
                            // becomes "5".
                            _nameValuesArr[end] = value.Replace("|", "").Replace(",", "").Replace(";", "").Replace("'", "").Replace("\"", "");
                            // Puts the row back together as "M,3,5" and then the whole value as
                            // "S,1,2;M,3,5", which is saved to the "name" field (the act name
                            // without "edit_").
                            nameValuesArr[start] = string.Join(",", _nameValuesArr);
                            //決定修改的是哪幾條記錄及修改後的值返回new ProSize().Amend
                            if (new ProSize().Amend(id, fild.Replace("edit_", ""), string.Join(";", nameValuesArr)) > 0)
                            {
                                // Sends the typed value back HTML-encoded and then JS-escaped, for
                                // display inside a single-quoted literal. error:0 means Amend
                                // reported affected rows.
                                result = "{message:0,content:'" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(value)) + "',error:0}";
                            }
                            else
                            {
                                // A zero result from Amend still echoes the value, but flags
                                // error:1.
                                result = "{message:0,content:'" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(value)) + "',error:1}";
                            }
                            break;
                        default:
                            break;
                    }
                }

                // Writes the reply and stops, so none of the page markup follows the JSON text.
                Response.ContentType = "application/x-json";
                Response.Write(result);
                Response.End();
            }
            else if (!this.Page.IsPostBack)
            {
                // Only the first GET renders the list. Postbacks rely on btnSearch_Click to fill
                // lblList again.
                lblList.Text = GetList();
            }
        }

        #region [列表]

        /// <summary>
        /// Builds the HTML size table for the cid in the request (0 or missing means all classes)
        /// and adds the pager markup from the paged query.
        /// </summary>
        protected string GetList()
        {
            int cid = QuameLor.Common.WebPage.PageRequest.GetInt("cid");
            // " 1=1 " lets the optional class condition be added with " and " without checking
            // whether one exists.
            string filter = " 1=1 ";
            QuameLor.TemplateAction.Data.Product TempAction = new QuameLor.TemplateAction.Data.Product();

            if (cid > 0)
            {
                // FilterClass supplies the class condition for cid.
                filter += " and " + TempAction.FilterClass(cid);
            }

            QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
            QuameLor.BLL.Product.ProSize Action = new QuameLor.BLL.Product.ProSize();
            // ProSize.GetList does the paging; the reader and toolbar come from the same
            // DataByPage object.
            QuameLor.Common.DataBase.DataByPage dataByPage = Action.GetList(filter);

            table.AddHeadCol("", "序号");
            table.AddHeadCol("", "类别");
            table.AddHeadCol("", "text-align:left;", "尺码大小值");
            table.AddHeadCol("", "是否可用");
            table.AddHeadCol("", "操作");
            table.AddRow();

            // Disposing the reader here closes it before dataByPage.Dispose runs below.
            using (SqlDataReader rdr = dataByPage.DataReader)
            {
                int pageindex = QuameLor.Common.WebPage.PageRequest.GetInt("pageindex");
                // A missing or invalid pageindex is treated as page 1, so the numbering starts at
                // 1.
                if (pageindex < 1) { pageindex = 1; }
                int r = 0;
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        r++;
                        // The running number assumes 15 rows per page. Page 3, second row:
                        // 15*(3-1)+2 = 32. The label also carries the record id and sort number
                        // for the client script.
                        string xh = (15 * (pageindex - 1) + r).ToString();
                        table.AddCol(string.Format("<label cid=\"{1}\" sort=\"{2}\" title=\"排序号：{2}\">{0}</label>", xh, rdr["id"].ToString(), rdr["sort"].ToString()));

                        QuameLor.BLL.Product.Productclass BLLPC = new QuameLor.BLL.Product.Productclass();
                        // Looks up the class name once per row. A class that no longer exists
                        // shows the "类别不存在" text instead of failing.
                        var ModelPC = BLLPC.GetModelID(Convert.ToInt32(rdr["cid"].ToString()));
                        if (ModelPC != null)
                        {
                            table.AddCol(ModelPC.Name);
                        }
                        else
                        {
                            table.AddCol("商品类别不存在");
                        }
                        // The size column shows the grid from BandNameValueInfo, built from this
                        // record's name string and its class's size setup.
                        table.AddCol(this.BandNameValueInfo(rdr["name"].ToString(), Convert.ToInt32(rdr["cid"].ToString()), Convert.ToInt32(rdr["id"].ToString())));
                        // The state value becomes the icon file name, and isUse(this) reads the id
                        // and current state from the cid and isuse attributes.
                        table.AddCol(string.Format("<img src='/App_Themes/admin/style/images/201007/{1}.gif' alt=\"是否可用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", rdr["id"].ToString(), rdr["state"].ToString()));
                        table.AddCol(string.Format("<a href='size_edit.aspx?id={0}&cid={1}'>编辑</a> <a href='javascript:void(0)' onclick='Del({0}, this)'>删除</a>", rdr["id"].ToString(), rdr["cid"].ToString()));
                        table.AddRow();
                    }
                }
            }

            // The pager markup is taken before disposal, because it belongs to dataByPage.
            string list = table.GetTable() + dataByPage.PageToolBar;
            dataByPage.Dispose();
            dataByPage = null;
            return list;
        }

        /// <summary>
        /// Renders one record's size grid as nested ul/li/span markup. The header row lists the
        /// class's size properties as columns. Each line of the class's "尺码" property value is
        /// matched, in order, to a ';' row of nameValue. It returns an empty string when the class
        /// has no such property or no size properties.
        /// </summary>
        protected string BandNameValueInfo(string nameValue, int cid, int id)
        {
            string NewValue = "";

            // cid is an int here, so only a number goes into the SQL text.
            string sql = @"select p.cid,p.datavalue,c.name from mx_productproperty as p inner join mx_productclass as c on p.cid=c.cid where p.filed='尺码' and p.cid=" + cid.ToString();
            DataSet ds = QuameLor.Common.DataBase.SQLServerHelper.Query(sql);

            StringBuilder htmlTable = new StringBuilder();

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first matching property row is used. Its datavalue holds the row
                // labels, one per line.
                string typeValue = ds.Tables[0].Rows[0][1].ToString();
                StringBuilder builderTable = new StringBuilder();

                // These records become the columns. Their order here decides which ',' cell (from
                // 1 up) goes under which header.
                List<QuameLor.Model.Product.ProSizeProperty> sizeProlist = new QuameLor.BLL.Product.ProSizeProperty().GetAll("cid=" + cid.ToString());
                if (sizeProlist.Count > 0)
                {
                    string liCss = "line-height:130%;margin:0;display:block;float:left;padding:2pt;border-color:#ABADB3 #DBDFE6 #DBDFE6;border-style:solid;border-width:1px;overflow:hidden;";
                    string ulCss = "list-style:none;display:block;float:left;clear:both;";

                    List<string> widthList = new List<string>();
                    widthList.Add("width:20pt;");

                    // Column 0 is the fixed 20pt "尺码" label column. widthList keeps each column's
                    // width so that the data cells line up with the headers.
                    htmlTable.Append(string.Format(@"<ul style=""display:block;float:none;text-align:center;width:auto;""><li style=""{1}""><span style=""{0}"">尺码</span>", liCss + widthList[0], ulCss));
                    foreach (QuameLor.Model.Product.ProSizeProperty item in sizeProlist)
                    {
                        // Width grows with the name: a 2-character name such as "XL" gives 20pt,
                        // and a 4-character name gives 40pt. Disabled properties (State not 1) are
                        // greyed.
                        string sWidth = @"width:" + (item.Name.Length * 10).ToString() + "pt;";
                        widthList.Add(sWidth);
                        htmlTable.Append(string.Format(@"<span style=""{0}{1}"">{2}</span>", item.State == 1 ? string.Empty : "color:gray;", liCss + sWidth, HttpUtility.HtmlEncode(item.Name)));
                    }
                    htmlTable.Append("</li>");

                    // _startIndex moves only when a line matches. The labels and the stored rows
                    // must therefore be in the same order, or later rows are never shown.
                    int _startIndex = 0;
                    foreach (string typeValueITEM in typeValue.Split(new string[] { "\r\n" }, StringSplitOptions.None))
                    {
                        // Any error on a line is swallowed and the loop goes on to the next line.
                        // This includes running past the last stored row, where
                        // nameValuesArr[_startIndex] throws.
                        try
                        {
                            // Blank lines, such as the empty string after a trailing "\r\n", are
                            // skipped without moving the row index.
                            if (string.IsNullOrEmpty(typeValueITEM.Trim())) { continue; }
                            string[] nameValuesArr = nameValue.Split(new string[] { ";" }, StringSplitOptions.None);
                            string SizeNameValue = string.Empty;
                            int _endIndex = 1;

                            // The row's cell 0 is its label; cells 1 and up hold one value per
                            // size property column.
                            string[] _nameValuesArr = nameValuesArr[_startIndex].Split(new string[] { "," }, StringSplitOptions.None);
                            // Example: the lines "S" and "M" against "S,1,2;M,3,4" both match and
                            // make two rows. If the line "L" came first, it would not match "S"
                            // and would be skipped, and "S" would still be tried next.
                            if (typeValueITEM.Trim() == _nameValuesArr[0].Trim())
                            {
                                htmlTable.Append(string.Format("<li style=\"{0}\"><span style=\"{1}\">{2}</span>", ulCss, liCss + widthList[0], typeValueITEM.Trim()));
                                foreach (QuameLor.Model.Product.ProSizeProperty item in sizeProlist)
                                {
                                    //防止內容為空
                                    try { SizeNameValue = _nameValuesArr[_endIndex].ToString(); }
                                    catch (Exception) { SizeNameValue = string.Empty; }
                                    // A missing or empty cell shows "*" so that there is still
                                    // something to click. The row and cell indices passed to
                                    // listTable.edit are the same positions the edit_name branch
                                    // of Page_Load updates.
                                    htmlTable.Append(string.Format(@"<span style=""{0}""><span onmouseover=""listTable.over(this)"" onmouseout=""listTable.out(this)"" onclick=""listTable.edit(this,'edit_name',{1},{3},{4})"">{2}</span></span>", liCss + widthList[_endIndex], id, string.IsNullOrEmpty(SizeNameValue) ? "*" : HttpUtility.HtmlEncode(SizeNameValue), _startIndex, _endIndex));
                                    _endIndex++;
                                }
                                htmlTable.Append("</li>");
                                // Moves to the next stored row only after this one has been drawn.
                                _startIndex++;
                            }
                        }
                        catch
                        {
                        }
                    }
                    htmlTable.Append("</ul>");
                }
            }

            // Holds only markup from the branches above; on any early miss this is the empty
            // builder.
            NewValue = htmlTable.ToString();
            return NewValue;
        }

        #endregion

        #region[Del 刪除]
        /// <summary>
        /// Deletes one size record and writes "ok" as the whole AJAX reply; Page_Load ends the
        /// response afterwards.
        /// </summary>
        private void Del(string id)
        {
            QuameLor.BLL.Product.ProSize Action = new QuameLor.BLL.Product.ProSize();
            Action.Delete(id);
            Response.Write("ok");
        }
        #endregion

        #region [delAll 刪除整個類別的尺碼信息]
        /// <summary>
        /// Deletes every size record of class cid. The caller redirects, so nothing is written
        /// here.
        /// </summary>
        private void delAll(int cid)
        {
            QuameLor.BLL.Product.ProSize Action = new QuameLor.BLL.Product.ProSize();
            Action.DeleteClass(cid);
        }
        #endregion [delAll]

        #region [SetSort 排序]

        /// <summary>
        /// Stores the new sort number for one record through the generic Amend(id, field, value)
        /// call.
        /// </summary>
        private void SetSort(int id, int sort)
        {
            QuameLor.BLL.Product.ProSize Action = new QuameLor.BLL.Product.ProSize();
            Action.Amend(id, "sort", sort);
            Response.Write("ok");
        }
        #endregion [SetSort]


        #region [是否可用]
        /// <summary>
        /// 設置尺碼的可用
        /// </summary>
        /// <param name="id"></param>
        private void SetUse(int id)
        {
            QuameLor.BLL.Product.ProSize Action = new QuameLor.BLL.Product.ProSize();
            QuameLor.Model.Product.ProSize m = Action.GetModelByID(id);
            // Anything other than 0 counts as in use, so a state of 0 becomes 1 and every other
            // value becomes 0.
            if (m.State == 0)
            {
                Action.Amend(id, "state", 1);
                Response.Write("ok");
            }
            else
            {
                Action.Amend(id, "state", 0);
                Response.Write("ok");
            }
        }
        #endregion

        #region [loadData]
        /// <summary>
        /// Renders the list again on postback, since Page_Load only fills it on the first GET.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            lblList.Text = GetList();
        }
        #endregion
        #region [moveClass 移動整個類別的尺碼信息]
        /// <summary>
        /// Moves class cid's "尺码" property to class tocid, along with its size properties and size
        /// records where the target has none, and then deletes the source property. The steps match
        /// copyClass, plus the deletes.
        /// </summary>
        private void moveClass(int cid, int tocid)
        {
            string sort = "sort asc";
            string where = string.Empty;
            QuameLor.TemplateAction.Data.Product TempAction = new QuameLor.TemplateAction.Data.Product();

            // Nothing happens unless both ids are positive and different, so a class is never
            // moved onto itself.
            if (cid > 0 && tocid > 0 && cid != tocid)
            {
                where += " and filed='尺码' and cid=" + cid.ToString();
            }
            else
            {
                return;
            }


            QuameLor.BLL.Product.ProductPropery BLLPP = new QuameLor.BLL.Product.ProductPropery();
            // RecordCount is passed as the page size, so the intent is to read all matching
            // property rows in one page.
            QuameLor.Common.DataBase.DataByPage dataByPage = BLLPP.GetList(sort, TempAction.RecordCount, where);

            //复制类型中的尺码大小到被copy的产品类别
            QuameLor.BLL.Product.ProductPropery Action = new QuameLor.BLL.Product.ProductPropery();
            // The outer reader is disposed by the using block. The other DataByPage objects opened
            // below are not disposed here.
            using (SqlDataReader rdr = dataByPage.DataReader)
            {
                if (rdr != null)
                {
                    while (rdr.Read()) //移动類別的尺碼
                    {
                        QuameLor.Model.Product.productproperty item = new QuameLor.Model.Product.productproperty();
                        // The copy keeps every column of the source property and changes only the
                        // class id.
                        item.CID = tocid.ToString();
                        item.Filed = rdr["filed"].ToString();
                        item.Datavalue = rdr["datavalue"].ToString();
                        item.IsRequire = StringHelper.StringToInt(rdr["isrequire"].ToString());
                        item.Type = StringHelper.StringToInt(rdr["type"].ToString());
                        item.Sort = StringHelper.StringToInt(rdr["sort"].ToString());
                        item.State = StringHelper.StringToInt(rdr["state"].ToString());
                        // A non-null reader is taken to mean that the target class already has a
                        // property with this field, so it is updated instead of added.
                        if (BLLPP.GetList(sort, TempAction.RecordCount, " and cid=" + item.CID + " and filed='" + item.Filed + "'").DataReader != null)
                            Action.Update(item);
                        else
                            Action.Add(item);

                        // The filter already limits rows to the "尺码" field, so this branch runs
                        // for every row read.
                        if (item.Filed == "尺码")
                        {
                            QuameLor.BLL.Product.ProSizeProperty BLLPS = new QuameLor.BLL.Product.ProSizeProperty();
                            QuameLor.Common.DataBase.DataByPage dataPS = BLLPS.GetList("cid=" + cid.ToString());
                            // A null reader is treated as "source has no size properties", and
                            // then neither the size properties nor the size records are moved.
                            if (dataPS.DataReader != null)
                            {
                                QuameLor.Common.DataBase.DataByPage dataPSTo = BLLPS.GetList("cid=" + tocid.ToString());
                                QuameLor.Model.Product.ProSizeProperty itemPSTo;
                                // Size properties are moved only when the target class has none.
                                // Otherwise the source's size properties are left in place and not
                                // merged.
                                if (dataPSTo.DataReader == null)
                                {
                                    while (dataPS.DataReader.Read()) //移動
                                    {
                                        itemPSTo = new QuameLor.Model.Product.ProSizeProperty();
                                        itemPSTo.Cid = tocid;
                                        itemPSTo.Name = dataPS.DataReader["name"].ToString();
                                        itemPSTo.Sort = Convert.ToInt32(dataPS.DataReader["sort"].ToString());
                                        itemPSTo.State = Convert.ToInt32(dataPS.DataReader["state"].ToString());
                                        BLLPS.Add(itemPSTo);
                                    }
                                    // The source's size properties are removed only after all of
                                    // them were added to the target.
                                    BLLPS.DeleteClass(cid);
                                }

                                //组产品类别编号:尺码大小值
                                QuameLor.BLL.Product.ProSize BLLPSIZE = new QuameLor.BLL.Product.ProSize();
                                QuameLor.Common.DataBase.DataByPage dataPSIZE = BLLPSIZE.GetList("cid=" + cid.ToString());
                                // The size records (the grids) are moved with the same rule: only
                                // into a target class that has no size records yet.
                                if (dataPSIZE.DataReader != null)
                                {
                                    QuameLor.Common.DataBase.DataByPage dataPSIZETo = BLLPSIZE.GetList("cid=" + tocid.ToString());
                                    // If the target already has size records, the source's records
                                    // stay under cid.
                                    if (dataPSIZETo.DataReader == null)
                                    {
                                        while (dataPSIZE.DataReader.Read()) //移動
                                        {
                                            QuameLor.Model.Product.ProSize item1 = new QuameLor.Model.Product.ProSize();
                                            item1.Cid = tocid;
                                            item1.Name = dataPSIZE.DataReader["name"].ToString();
                                            item1.Sort = Convert.ToInt32(dataPSIZE.DataReader["sort"].ToString());
                                            item1.State = Convert.ToInt32(dataPSIZE.DataReader["state"].ToString());
                                            BLLPSIZE.Add(item1);
                                        }
                                        // The source's size records are removed after copying.
                                        // Their ids change, because Add creates new rows.
                                        BLLPSIZE.DeleteClass(cid);
                                    }
                                }
                            }
                        }
                        // The source property row is deleted even when the size properties or
                        // records above were not moved because the target already had some.
                        BLLPP.Delete(StringHelper.StringToInt(rdr["id"].ToString()));
                    }
                }
            }
        }
        #endregion
        #region [copyClass 複製整個類別的尺碼信息]
        /// <summary>
        /// Does the same as moveClass but deletes nothing, so the source class keeps its setup. A
        /// repeated copy updates the target property but skips sizes the target already has.
        /// </summary>
        private void copyClass(int cid, int tocid)
        {
            string sort = "sort asc";
            string where = string.Empty;
            QuameLor.TemplateAction.Data.Product TempAction = new QuameLor.TemplateAction.Data.Product();

            // As in moveClass, the call does nothing when either id is not positive or both ids
            // are the same.
            if (cid > 0 && tocid > 0 && cid != tocid)
            {
                where += " and filed='尺码' and cid=" + cid.ToString();
            }
            else
            {
                return;
            }


            QuameLor.BLL.Product.ProductPropery BLLPP = new QuameLor.BLL.Product.ProductPropery();
            QuameLor.Common.DataBase.DataByPage dataByPage = BLLPP.GetList(sort, TempAction.RecordCount, where);

            //复制类型中的尺码大小到被copy的产品类别
            QuameLor.BLL.Product.ProductPropery Action = new QuameLor.BLL.Product.ProductPropery();
            using (SqlDataReader rdr = dataByPage.DataReader)
            {
                if (rdr != null)
                {
                    while (rdr.Read()) //复制類別的尺碼
                    {
                        QuameLor.Model.Product.productproperty item = new QuameLor.Model.Product.productproperty();
                        item.CID = tocid.ToString();
                        item.Filed = rdr["filed"].ToString();
                        item.Datavalue = rdr["datavalue"].ToString();
                        item.IsRequire = StringHelper.StringToInt(rdr["isrequire"].ToString());
                        item.Type = StringHelper.StringToInt(rdr["type"].ToString());
                        item.Sort = StringHelper.StringToInt(rdr["sort"].ToString());
                        item.State = StringHelper.StringToInt(rdr["state"].ToString());
                        if (BLLPP.GetList(sort, TempAction.RecordCount, " and cid=" + item.CID + " and filed='" + item.Filed + "'").DataReader != null)
                            Action.Update(item);
                        else
                            Action.Add(item);

                        if (item.Filed == "尺码")
                        {
                            QuameLor.BLL.Product.ProSizeProperty BLLPS = new QuameLor.BLL.Product.ProSizeProperty();
                            QuameLor.Common.DataBase.DataByPage dataPS = BLLPS.GetList("cid=" + cid.ToString());
                            if (dataPS.DataReader != null)
                            {
                                QuameLor.Common.DataBase.DataByPage dataPSTo = BLLPS.GetList("cid=" + tocid.ToString());
                                QuameLor.Model.Product.ProSizeProperty itemPSTo;
                                // The while loop is the whole body of this if, so size properties
                                // are copied only into a target with none.
                                if (dataPSTo.DataReader == null)
                                    while (dataPS.DataReader.Read()) //复制
                                    {
                                        itemPSTo = new QuameLor.Model.Product.ProSizeProperty();
                                        itemPSTo.Cid = tocid;
                                        itemPSTo.Name = dataPS.DataReader["name"].ToString();
                                        itemPSTo.Sort = Convert.ToInt32(dataPS.DataReader["sort"].ToString());
                                        itemPSTo.State = Convert.ToInt32(dataPS.DataReader["state"].ToString());
                                        BLLPS.Add(itemPSTo);
                                    }

                                //组产品类别编号:尺码大小值
                                QuameLor.BLL.Product.ProSize BLLPSIZE = new QuameLor.BLL.Product.ProSize();
                                QuameLor.Common.DataBase.DataByPage dataPSIZE = BLLPSIZE.GetList("cid=" + cid.ToString());
                                if (dataPSIZE.DataReader != null)
                                {
                                    QuameLor.Common.DataBase.DataByPage dataPSIZETo = BLLPSIZE.GetList("cid=" + tocid.ToString());
                                    // As above, size records are copied only when the target class
                                    // has none, which keeps a second copy from adding duplicates.
                                    if (dataPSIZETo.DataReader == null)
                                        while (dataPSIZE.DataReader.Read()) //复制
                                        {
                                            QuameLor.Model.Product.ProSize item1 = new QuameLor.Model.Product.ProSize();
                                            item1.Cid = tocid;
                                            item1.Name = dataPSIZE.DataReader["name"].ToString();
                                            item1.Sort = Convert.ToInt32(dataPSIZE.DataReader["sort"].ToString());
                                            item1.State = Convert.ToInt32(dataPSIZE.DataReader["state"].ToString());
                                            BLLPSIZE.Add(item1);
                                        }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
