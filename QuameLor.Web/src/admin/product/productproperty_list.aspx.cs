/*
 * Admin page that lists product attributes with their category, values, input type and usable
 * flag, and that also serves as a command endpoint for the list's script. Single-row commands
 * (delete, sort number, state) answer ok and end the response. Whole-category commands (delete
 * all, copy, move) redirect back to the list instead. copyClass and moveClass read every attribute
 * of the source category and add or update a same-named attribute in the target; for the size
 * attribute they also carry over ProSizeProperty and ProSize rows, and moveClass then deletes the
 * source data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using QuameLor.Common.Common;
using QuameLor.TemplateAction.Data;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;
using Table = QuameLor.Common.WebPage.Table;

namespace QuameLor.Web.admin.product
{
    public class productproperty_list : System.Web.UI.Page
    {
        protected Literal Literal1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Commands are only handled on a non-postback request; a postback skips straight to
            // rendering the list.
            if (!IsPostBack) 
            {
                // id must be positive even for delAll, copyClass and moveClass, which act on the
                // cid and tocid fields instead, so their posts must still send some id above zero.
                if (PageRequest.GetFormString("Option") != string.Empty && PageRequest.GetFormInt("id") > 0)
                {
                    string Option = Request.Form["Option"].Trim();
                    int id = PageRequest.GetFormInt("id");
                    if (Option == "del")
                    {
                        del(id);
                    }

                    // The option checks are separate ifs rather than else-if; only one of them can
                    // match, because each compares against a different string.
                    if (Option == "sort")
                    {
                        int sortValue = PageRequest.GetFormInt("sort");
                        sort(id, sortValue);
                    }

                    if (Option == "isState")
                    {
                        int value = PageRequest.GetFormInt("value");
                        isState(id, value);
                    }

                    if (Option == "delAll")
                    {
                        int cid = PageRequest.GetFormInt("cid");
                        delAll(cid);

                        // Redirect with true ends the response, so the Response.End below is never
                        // reached for the category operations and no ok text is written for them.
                        Response.Redirect(Request.FilePath, true);
                    }

                    if (Option == "copyClass")
                    {
                        int cid = PageRequest.GetFormInt("cid");
                        int tocid = PageRequest.GetFormInt("tocid");
                        copyClass(cid, tocid);

                        // Request.FilePath carries no query string, so the ? is added. A copy into
                        // category 7 lands on the list with ?cid=7, showing the target category.
                        Response.Redirect(Request.FilePath + (Request.FilePath.IndexOf('?') > 0 ? "" : "?") + "cid=" + tocid, true);
                    }

                    if (Option == "moveClass")
                    {
                        int cid = PageRequest.GetFormInt("cid");
                        int tocid = PageRequest.GetFormInt("tocid");
                        moveClass(cid, tocid);
                        Response.Redirect(Request.FilePath + (Request.FilePath.IndexOf('?') > 0 ? "" : "?") + "cid=" + tocid, true);
                    }

                    Response.End();
                    return;
                 }
            }


            // Reached for postbacks and for any request without a usable command.
            Literal1.Text = GetList();
        }
        protected string GetList()
        {


            int cid = PageRequest.GetInt("cid");
            string orderfield = PageRequest.GetString("orderfield");
            int pagesize = PageRequest.GetQueryInt("pagesize");
            // Only a negative size is replaced by 15; zero passes through unchanged to GetList.
            if (pagesize<0) pagesize = 15;

            // orderfield is kept only when it consists of word characters, whitespace and commas.
            // For example, "sort desc, id" is kept, while "sort;id" or an empty value falls back
            // to "sort asc".
            if (string.IsNullOrEmpty(orderfield) || !Regex.IsMatch(orderfield, @"^[\w\s,]+$")) orderfield = "sort asc";
            string Filter = string.Empty; //所属分类


            QuameLor.TemplateAction.Data.Product fetchData = new QuameLor.TemplateAction.Data.Product();

            if (cid > 0)
            {
                // Filter is built as a chain of " and ..." fragments for GetList. When cid is 0 or
                // less, no class condition is added and Filter stays empty.
                Filter += " and " + fetchData.FilterClass(cid);
            }
            Table tab = new Table();
            QuameLor.BLL.Product.ProductPropery bModel = new QuameLor.BLL.Product.ProductPropery();
            DataByPage dp = bModel.GetList(orderfield, pagesize, Filter);
            tab.AddHeadCol("5%", "序号");
            tab.AddHeadCol("15%", "属性名称");
            tab.AddHeadCol("20%", "所属分类");
            tab.AddHeadCol("25%", "所属值");
            tab.AddHeadCol("10%", "所属类型");
            tab.AddHeadCol("10%", "是否使用");
            tab.AddHeadCol("15%", "操作");
            tab.AddRow();

            using (SqlDataReader dr = dp.DataReader)
            {
                // A pageindex below 1 is read as page 1.
                int page = PageRequest.GetInt("pageindex");
                if (page < 1)
                {
                    page = 1;
                }
                int i = 0;    
                if (dr != null)
                    while (dr.Read())
                    {
                        i++;
                        // Row numbers assume 15 rows per page whatever pagesize was used: on page
                        // 3, the second row shows 15*2+2 = 32.
                        string str = (15 * (page - 1) + i).ToString();

                        // The label carries the record id and sort number as attributes for the
                        // page script; its visible text is the running row number.
                        tab.AddCol("<label cid=\"" + dr["id"].ToString() + "\" sort=\"" + dr["sort"].ToString() + "\" title=\"排序号：" + dr["sort"].ToString() + "\">" + str + "</label>");

                        tab.AddCol(dr["filed"].ToString());
                        // Category names are resolved row by row through ProductClassName, which
                        // can return several comma-joined names.
                        tab.AddCol(ProductClassName(dr["cid"].ToString()));
                        tab.AddCol(dr["datavalue"].ToString());

                        // Type codes 1 to 5 become display labels, and any other code leaves the
                        // cell empty.
                        tab.AddCol(this.Type(dr["type"].ToString()));

                        // cid holds the record id and isstate the current state, both read by the
                        // client isState handler; the state value also picks the .gif file.
                        tab.AddCol("<img src='/App_Themes/admin/style/images/201007/" + dr["state"].ToString() + ".gif' alt=\"是否使用\" style=\"cursor:pointer;\" onclick=\"isState(this)\" cid=\"" + dr["id"].ToString() + "\" isstate=\"" + dr["state"].ToString() + "\"/>");

                        tab.AddCol("<a href=productproperty_edit.aspx?id=" + dr["id"].ToString() + ">编辑</a> <a href='javascript:void(0)' onclick='Del(" + dr["id"].ToString() + ", this)'>删除</a>");
                        tab.AddRow();
                    }
            }
            // The pager markup is read from dp after the reader loop, and dp is disposed
            // afterwards.
            string Reval = tab.GetTable() + dp.PageToolBar;
            dp.Dispose();
            dp = null;
            return Reval;

        }

        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected string Type(string value)
        {
            // Codes outside 1 to 5 return this empty string.
            string Reval = string.Empty;

            switch (value)
            {
                case "1": Reval = "下拉列表"; break;
                case "2": Reval = "单选"; break;
                case "3": Reval = "多选"; break;
                case "4": Reval = "单行文本"; break;
                case "5": Reval = "多行文本"; break;
            }

            return Reval;
        }

        /// <summary>
        /// 经由ID返回对应分类描述名称
        /// </summary>
        /// <returns></returns>
        protected string ProductClassName(string strId)
        {

            string Reval = string.Empty;
            // Returl starts as the fallback text and is replaced only once at least one name has
            // been collected, so an empty id or an empty result shows the fallback.
            string Returl = "暂无归类";

            if ( !string.IsNullOrEmpty(strId) )
            {
                BLL.Product.Productclass bll = new BLL.Product.Productclass();
                // strId is passed as it stands, and the lookup can return several category rows
                // for one stored value.
                DataTable dt = bll.GetMoreThanClassName(strId);
                // Names are joined with commas and no trailing separator: rows A and B give "A,B".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(Reval))
                    {
                        Reval = Reval + "," + dt.Rows[i]["name"].ToString();
                    }
                    else
                    {
                        Reval = dt.Rows[i]["name"].ToString();
                    }

                    
                }
                
                if (!string.IsNullOrEmpty(Reval))
                {
                    Returl = Reval;
                }
            }
            return Returl;
        }
        private void del(int id)
        {
            QuameLor.BLL.Product.ProductPropery bModel = new QuameLor.BLL.Product.ProductPropery();
            bModel.Delete(id);
            Response.Write("ok");
        }

        private void delAll(int cid)
        {
            QuameLor.BLL.Product.ProductPropery bModel = new QuameLor.BLL.Product.ProductPropery();
            // No ok is written here, because Page_Load redirects right after this call.
            bModel.DeleteClass(cid);
        }

        private void sort(int id,int Sort)
        {
            QuameLor.BLL.Product.ProductPropery bModel = new QuameLor.BLL.Product.ProductPropery();
            bModel.Amend(id, "sort", Sort);
            Response.Write("ok");
        }

        private void isState(int id, int value)
        {
            QuameLor.BLL.Product.ProductPropery bModel = new QuameLor.BLL.Product.ProductPropery();
            // Stores the state value sent by the client as it is, rather than flipping the current
            // one.
            bModel.Amend(id, "state", value);
            Response.Write("ok");
        }

        /// <summary>
        /// 移动商品属性
        /// </summary>
        /// <param name="cid">原分类ID</param>
        /// <param name="tocid">目标分类ID</param>
        private void moveClass(int cid, int tocid)
        {

            #region 检测商品类别

            string orderfield = "sort asc";
            string Filter = string.Empty; //所属分类

            // A zero or negative id on either side, or the same category on both sides, turns the
            // move into a no-op.
            if (cid > 0 && tocid > 0 && cid != tocid)
            {
                Filter += " and cid=" + cid;
            }
            else
            {
                return;
            }

            QuameLor.TemplateAction.Data.Product fetchData = new QuameLor.TemplateAction.Data.Product();
            QuameLor.BLL.Product.ProductPropery bModel = new QuameLor.BLL.Product.ProductPropery();
            // fetchData.RecordCount is passed as the page size, both for this read and for each
            // existence check below.
            DataByPage dp = bModel.GetList(orderfield, fetchData.RecordCount, Filter);

            // A second business object does the writes while dr is still open on the first read.
            QuameLor.BLL.Product.ProductPropery bTarget = new QuameLor.BLL.Product.ProductPropery();
            using (SqlDataReader dr = dp.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                        #region 更新属性和属性值

                        QuameLor.Model.Product.productproperty dataModel = new QuameLor.Model.Product.productproperty();
                        // The copy keeps every read field but points CID at the target category.
                        dataModel.CID = tocid.ToString();
                        dataModel.Filed = dr["filed"].ToString();
                        dataModel.Datavalue = dr["datavalue"].ToString();
                        dataModel.IsRequire = StringHelper.StringToInt(dr["isrequire"].ToString());
                        dataModel.Type = StringHelper.StringToInt(dr["type"].ToString());
                        dataModel.Sort = StringHelper.StringToInt(dr["sort"].ToString());
                        dataModel.State = StringHelper.StringToInt(dr["state"].ToString());
                        // Looks for a target attribute with the same field name. Single quotes in
                        // the name are doubled so the quoted literal in the filter text stays
                        // intact.
                        DataByPage dpCheck = bModel.GetList(orderfield, fetchData.RecordCount, " and cid=" + dataModel.CID + " and filed='" + dataModel.Filed.Replace("'", "''") + "'");
                        // A non-null reader is taken to mean a match exists. That reader is closed
                        // before the write.
                        bool bExists = dpCheck.DataReader != null;
                        if (bExists) dpCheck.DataReader.Close();
                        dpCheck.Dispose();
                        // If the target already holds an attribute with this field name, it is
                        // updated; otherwise a new one is added.
                        if (bExists)
                            bTarget.Update(dataModel);
                        else
                            bTarget.Add(dataModel);

                        #endregion

                        #region 操作商品尺/码

                        // Only the attribute whose field equals this literal also carries size
                        // data; every other attribute goes straight to deletion.
                        if (dataModel.Filed == "尺码")
                        {
                            #region 尺码属性

                            QuameLor.BLL.Product.ProSizeProperty bTargetSizeProperty = new QuameLor.BLL.Product.ProSizeProperty();
                            DataByPage dpList = bTargetSizeProperty.GetList("cid=" + cid);
                            if (dpList.DataReader != null)
                            {
                                DataByPage dpExists = bTargetSizeProperty.GetList("cid=" + tocid);
                                // Size-property rows are copied only when the source has some and
                                // the target has none, so an existing target set is never mixed
                                // with the source's rows.
                                if (dpExists.DataReader == null)
                                {
                                    while (dpList.DataReader.Read())
                                    {
                                        QuameLor.Model.Product.ProSizeProperty tm = new QuameLor.Model.Product.ProSizeProperty();
                                        tm.Cid = tocid;
                                        tm.Name = dpList.DataReader["name"].ToString();
                                        tm.Sort = Convert.ToInt32(dpList.DataReader["sort"].ToString());
                                        tm.State = Convert.ToInt32(dpList.DataReader["state"].ToString());
                                        bTargetSizeProperty.Add(tm);
                                    }
                                    // Source size-property rows are removed only after they were
                                    // copied. If the target already had rows, the source rows stay
                                    // where they are.
                                    bTargetSizeProperty.DeleteClass(cid);
                                }
                                if (dpExists.DataReader != null) dpExists.DataReader.Close();
                                dpExists.Dispose();

                                #endregion

                                #region 尺码管理

                                QuameLor.BLL.Product.ProSize bTartgetSize = new QuameLor.BLL.Product.ProSize();
                                DataByPage dpSize = bTartgetSize.GetList("cid=" + cid);
                                if (dpSize.DataReader != null)
                                {
                                    DataByPage dpSizeExists = bTartgetSize.GetList("cid=" + tocid);
                                    // The same rule applies to ProSize rows: they are copied and
                                    // then deleted from the source only when the target category
                                    // has none yet.
                                    if (dpSizeExists.DataReader == null)
                                    {
                                        while (dpSize.DataReader.Read())
                                        {
                                            QuameLor.Model.Product.ProSize tm = new QuameLor.Model.Product.ProSize();
                                            tm.Cid = tocid;
                                            tm.Name = dpSize.DataReader["name"].ToString();
                                            tm.Sort = Convert.ToInt32(dpSize.DataReader["sort"].ToString());
                                            tm.State = Convert.ToInt32(dpSize.DataReader["state"].ToString());
                                            bTartgetSize.Add(tm);
                                        }
                                        bTartgetSize.DeleteClass(cid);
                                    }
                                    if (dpSizeExists.DataReader != null) dpSizeExists.DataReader.Close();
                                    dpSizeExists.Dispose();
                                    // The dpSize reader is closed only on the branch where it was
                                    // non-null, but dpSize itself is disposed either way.
                                    dpSize.DataReader.Close();
                                }
                                dpSize.Dispose();

                                #endregion
                                // dpList's reader is closed only after both size steps, since the
                                // ProSizeProperty loop above used it.
                                dpList.DataReader.Close();
                            }
                            dpList.Dispose();
                        }

                        #endregion

                        #region 删除当前商品属性

                        // The source attribute is deleted after its copy has been written, whether
                        // that copy was added or updated.
                        bTarget.Delete(StringHelper.StringToInt(dr["id"].ToString()));

                        #endregion



                    }
            }

            #endregion
        }

        /// <summary>
        /// Same steps as moveClass without its deletes, so the source category keeps its
        /// attributes and size data.
        /// </summary>
        private void copyClass(int cid, int tocid)
        {

            #region 检测商品类别

            string orderfield = "sort asc";
            string Filter = string.Empty; //所属分类

            // The same guard as in moveClass: non-positive ids, or copying a category onto itself,
            // do nothing.
            if (cid > 0 && tocid > 0 && cid != tocid)
            {
                Filter += " and cid=" + cid;
            }
            else
            {
                return;
            }

            QuameLor.TemplateAction.Data.Product fetchData = new QuameLor.TemplateAction.Data.Product();
            QuameLor.BLL.Product.ProductPropery bModel = new QuameLor.BLL.Product.ProductPropery();
            DataByPage dp = bModel.GetList(orderfield, fetchData.RecordCount, Filter);
            QuameLor.BLL.Product.ProductPropery bTarget = new QuameLor.BLL.Product.ProductPropery();

            using (SqlDataReader dr = dp.DataReader)
            {
                if (dr != null)
                    while (dr.Read())
                    {
                        #region 更新属性和属性值

                        QuameLor.Model.Product.productproperty dataModel = new QuameLor.Model.Product.productproperty();
                        dataModel.CID = tocid.ToString();
                        dataModel.Filed = dr["filed"].ToString();
                        dataModel.Datavalue = dr["datavalue"].ToString();
                        dataModel.IsRequire = StringHelper.StringToInt(dr["isrequire"].ToString());
                        dataModel.Type = StringHelper.StringToInt(dr["type"].ToString());
                        dataModel.Sort = StringHelper.StringToInt(dr["sort"].ToString());
                        dataModel.State = StringHelper.StringToInt(dr["state"].ToString());
                        // Same existence check by category and quote-escaped field name as in
                        // moveClass.
                        DataByPage dpCheck = bModel.GetList(orderfield, fetchData.RecordCount, " and cid=" + dataModel.CID + " and filed='" + dataModel.Filed.Replace("'", "''") + "'");
                        bool bExists = dpCheck.DataReader != null;
                        if (bExists) dpCheck.DataReader.Close();
                        dpCheck.Dispose();
                        if (bExists)
                            bTarget.Update(dataModel);
                        else
                            bTarget.Add(dataModel);

                        #endregion

                        #region 操作商品尺/码

                        if (dataModel.Filed == "尺码")
                        {
                            #region 尺码属性

                            QuameLor.BLL.Product.ProSizeProperty bTargetSizeProperty = new QuameLor.BLL.Product.ProSizeProperty();
                            DataByPage dpList = bTargetSizeProperty.GetList("cid=" + cid);
                            if (dpList.DataReader != null)
                            {
                                DataByPage dpExists = bTargetSizeProperty.GetList("cid=" + tocid);
                                // Rows are added only while the target has no size properties.
                                // Unlike moveClass, the source rows stay afterwards.
                                if (dpExists.DataReader == null)
                                {
                                    while (dpList.DataReader.Read())
                                    {
                                        QuameLor.Model.Product.ProSizeProperty tm = new QuameLor.Model.Product.ProSizeProperty();
                                        tm.Cid = tocid;
                                        tm.Name = dpList.DataReader["name"].ToString();
                                        tm.Sort = Convert.ToInt32(dpList.DataReader["sort"].ToString());
                                        tm.State = Convert.ToInt32(dpList.DataReader["state"].ToString());
                                        bTargetSizeProperty.Add(tm);
                                    }
                                }
                                if (dpExists.DataReader != null) dpExists.DataReader.Close();
                                dpExists.Dispose();

                                #endregion

                                #region 尺码管理

                                QuameLor.BLL.Product.ProSize bTartgetSize = new QuameLor.BLL.Product.ProSize();
                                DataByPage dpSize = bTartgetSize.GetList("cid=" + cid);
                                if (dpSize.DataReader != null)
                                {
                                    DataByPage dpSizeExists = bTartgetSize.GetList("cid=" + tocid);
                                    // ProSize rows are copied the same way and kept in the source
                                    // category.
                                    if (dpSizeExists.DataReader == null)
                                    {
                                        while (dpSize.DataReader.Read())
                                        {
                                            QuameLor.Model.Product.ProSize tm = new QuameLor.Model.Product.ProSize();
                                            tm.Cid = tocid;
                                            tm.Name = dpSize.DataReader["name"].ToString();
                                            tm.Sort = Convert.ToInt32(dpSize.DataReader["sort"].ToString());
                                            tm.State = Convert.ToInt32(dpSize.DataReader["state"].ToString());
                                            bTartgetSize.Add(tm);
                                        }
                                    }
                                    if (dpSizeExists.DataReader != null) dpSizeExists.DataReader.Close();
                                    dpSizeExists.Dispose();
                                    dpSize.DataReader.Close();
                                }
                                dpSize.Dispose();

                                #endregion
                                dpList.DataReader.Close();
                            }
                            dpList.Dispose();
                        }

                        #endregion
                    }
            }

            #endregion
        }
    }
}
