/*
 * Edits a category's size chart entry, which is stored as one delimited name string. A request
 * that posts cid gets back only the chart markup from BandNameValueInfo, and the response then
 * ends. On first load, BandInfo fills the form from an existing record, keeps its ID in ViewState
 * and wires the submit handler. BandNameValueInfo renders either an empty entry row or the saved
 * values as text inputs. lbtnSave_Click updates the record when ViewState holds an ID. Otherwise
 * it adds a new record after a duplicate check on the size name.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuameLor.BLL;
using System.Text;
using QuameLor.BLL.Product;
using QuameLor.Model.Product;
using QuameLor.Common.WebPage;
using System.Data.SqlClient;
using System.Collections.Generic;
using QuameLor.Common.DataBase;

namespace QuameLor.Web.admin.product
{
    ///<summary>
    ///录入或编辑信息页面
    ///</summary>
    public partial class size_edit : Page
    {
        #region PageLoad

        protected void Page_Load(object sender, EventArgs e)
        {
            // This test runs before the postback check, so a posted cid is answered on any
            // request, including postbacks.
            if (PageRequest.GetFormInt("cid") > 0)
            {
                Response.Write(this.BandNameValueInfo(string.Empty, PageRequest.GetInt("cid")));
                Response.End();
            }
            if (!IsPostBack)
            {
                if (PageRequest.GetInt("id") > 0)
                    this.BandInfo(PageRequest.GetInt("id"));
                else
                    this.txtName.Text = "<div class=\"msgOnFocus\" style=\"margin:6pt auto\">此商品类型没有添加“尺码”属性。</div>";
                this.InitWebControl();
            }
        }

        #endregion

        #region 初始设置一些Web控件属性
        private void InitWebControl()
        {
            // The client setNameValue runs before CheckForm, so validation sees whatever
            // setNameValue has written. Returning CheckForm's result lets it cancel the submit.
            Form.Attributes.Add("onsubmit", "setNameValue();return CheckForm()");
        }
        #endregion

        #region 绑定编辑对象的信息
        /// <summary>
        /// 绑定编辑对象的信息
        /// </summary>
        /// <param name="id"></param>
        protected void BandInfo(int id)
        {
            QuameLor.BLL.Product.ProSize pini = new QuameLor.BLL.Product.ProSize();
            QuameLor.Model.Product.ProSize pinm = pini.GetModelByID(id);
            if (pinm != null)
            {
                this.txtNameValue.Value = pinm.Name;
                // Passing the stored name string makes the chart show the saved cell values
                // instead of an empty entry row.
                this.txtName.Text = this.BandNameValueInfo(pinm.Name, pinm.Cid);
                this.txtSort.Text = pinm.Sort.ToString();
                //保存主键ID
                this.ViewState["ID"] = pinm.ID.ToString();
                this.radState.SelectedValue=pinm.State.ToString();           
            }
        }
        #endregion

        /// <summary>
        /// Builds the chart HTML for category cid. Size names are the lines of the category's 尺码
        /// property value, and each ProSizeProperty of the category becomes a column. A category
        /// without that property gets a prompt with a link to add it. A category that has the
        /// property but no size columns gets an empty string.
        /// </summary>
        protected string BandNameValueInfo(string nameValue, int cid)
        {
            string sql = "select p.cid,p.datavalue,c.name from mx_productproperty as p inner join mx_productclass as c on p.cid=c.cid where p.filed='尺码' and p.cid=" + cid.ToString();
            DataSet ds = SQLServerHelper.Query(sql);
            StringBuilder info = new StringBuilder();
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Column 1 of the first row is datavalue. Only the first matching property row is
                // used.
                string datavalue = ds.Tables[0].Rows[0][1].ToString();
                StringBuilder input = new StringBuilder();
                StringBuilder select = new StringBuilder();
                List<QuameLor.Model.Product.ProSizeProperty> pspmodellist = new QuameLor.BLL.Product.ProSizeProperty().GetAll("cid=" + cid.ToString());
                if (pspmodellist.Count > 0)
                {
                    // Size names are split on CRLF. Blank lines are skipped below, and each name
                    // is trimmed before use.
                    string[] items = datavalue.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    if (string.IsNullOrEmpty(nameValue))
                    {
                        //第一次添加尺码属性
                        info.Append("<table cellspacing=\"0\" style=\"width:" + (pspmodellist.Count * 5 + 8).ToString() + "em\"><caption>请参考商品尺码说明</caption><thead><tr><th>尺码</th>");
                        // The width set above gives 5em per size column plus 8em for the size
                        // column. For example, 3 columns give 23em.
                        foreach (QuameLor.Model.Product.ProSizeProperty item in pspmodellist)
                        {
                            QuameLor.Model.Product.ProSizeProperty pspm = item;
                            // Columns whose State is not 1 are shown grey, but their inputs are
                            // still rendered.
                            info.Append(string.Format("<th{0}>{1}</th>", pspm.State == 1 ? string.Empty : " style=\"color:gray\"", HttpUtility.HtmlEncode(pspm.Name)));
                            input.Append(string.Format("<td><input{0} type=\"text\" value=\"\" style=\"width:5em\"></td>", pspm.State == 1 ? string.Empty : " style=\"color:gray\""));
                        }
                        info.Append("</tr></thead><tbody>");
                        select.Append("<select id=\"proName\" name=\"proName\">");
                        foreach (string item in items)
                        {
                            string str = item;
                            if (string.IsNullOrEmpty(str.Trim()))
                                continue;
                            // Only the first nonblank size is selected. Once the builder contains
                            // the selected attribute, later options get none.
                            select.Append(string.Format("<option value=\"{0}\"{1}>{0}</option>", str.Trim(), select.ToString().Contains(" selected=\"selected\"") ? "" : " selected=\"selected\""));
                        }
                        select.Append("</select>");
                        info.Append(string.Format("<tr><td>{0}</td>{1}</tr>", select.ToString(), input.ToString()));
                        info.Append("</tbody></table>");
                    }
                    else
                    {
                        //展示尺码
                        info.Append("<table cellspacing=\"0\" style=\"width:" + (pspmodellist.Count * 5 + 8).ToString() + "em\"><caption>参考商品尺码</caption><thead><tr><th>尺码</th>");
                        foreach (QuameLor.Model.Product.ProSizeProperty item in pspmodellist)
                        {
                            QuameLor.Model.Product.ProSizeProperty pspm = item;
                            info.Append(string.Format("<th{0}>{1}</th>", pspm.State == 1 ? string.Empty : " style=\"color:gray\"", HttpUtility.HtmlEncode(pspm.Name)));
                        }
                        info.Append("</tr></thead><tbody>");
                        int rowIndex = 0;
                        foreach (string item in items)
                        {
                            string str = item;
                            if (string.IsNullOrEmpty(str.Trim()))
                                continue;
                            // nameValue holds one row per size, separated by ';'. Each row is the
                            // size name followed by the column values, separated by ','. Example:
                            // "S,40,60;M,42,62".
                            string[] values = nameValue.Split(';');
                            string cellValue = string.Empty;
                            int colIndex = 1;
                            string[] array = values[rowIndex].Split(',');
                            // A row is written only when this size equals the first field of the
                            // saved row at rowIndex, so saved rows must follow the size list's
                            // order.
                            if (str.Trim() == array[0].Trim())
                            {
                                info.Append(string.Format("<tr><td>{0}</td>", str.Trim()));
                                foreach (QuameLor.Model.Product.ProSizeProperty item2 in pspmodellist)
                                {
                                    // A saved row with fewer values than columns gets empty cells
                                    // for the rest. For example, "S,40" with three columns gives
                                    // 40, empty, empty.
                                    try
                                    {
                                        cellValue = array[colIndex].ToString();
                                    }
                                    catch (Exception)
                                    {
                                        cellValue = string.Empty;
                                    }
                                    // Saved values are attribute-encoded because they are placed
                                    // inside the value attribute.
                                    info.Append(string.Format("<td><input{0} type=\"text\" value=\"{1}\" style=\"width:5em\"></td>", item2.State == 1 ? string.Empty : " style=\"color:gray\"", HttpUtility.HtmlAttributeEncode(cellValue)));
                                    colIndex++;
                                }
                                rowIndex++;
                                break;
                            }
                            info.Append("</tr>");
                        }
                        info.Append("</tbody></table>");
                    }
                }
            }
            else
            {
                //没有添加属性
                info.Append("<div class=\"msgOnFocus\" style=\"margin:6pt auto\">此商品类型没有<a onclick=\"parent.openItem('productproperty_list','product','cid=" + cid.ToString() + "');parent.none_fn();\" href=\"#\">添加</a>“尺码”属性。</div>");
            }
            return info.ToString();
        }

        protected void lbtnSave_Click(object sender, EventArgs e)
        {
            // A blank hidden value is rejected before any database call.
            if (string.IsNullOrEmpty(this.txtNameValue.Value.Trim()))
            {
                this.ltlMsg.Text = "操作失败，请查看数据格式是否符合要求";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionErr";
                return;
            }
            try
            {
                
                QuameLor.BLL.Product.ProSize pspi = new QuameLor.BLL.Product.ProSize();
                QuameLor.Model.Product.ProSize pspm = new QuameLor.Model.Product.ProSize();
                // The category comes from the posted cat_id field, not from the record being
                // edited.
                pspm.Cid = PageRequest.GetFormInt("cat_id");
                pspm.Name = this.txtNameValue.Value.Trim();
                // A non-numeric sort or state throws here and is reported by the catch below as a
                // format error.
                pspm.Sort = Convert.ToInt32(this.txtSort.Text.Trim());
                pspm.State = Convert.ToInt32(this.radState.SelectedValue);
                // 检查是否是编辑
                if (this.ViewState["ID"] != null)
                {
                    // When ViewState holds an ID, the record is updated in place and the duplicate
                    // check is skipped.
                    pspm.ID = Convert.ToInt32(this.ViewState["ID"].ToString());
                    pspi.Amend(pspm);
                    this.ltlMsg.Text = "操作成功，已保存该信息";
                    this.pnlMsg.Visible = true;
                    this.pnlMsg.CssClass = "actionOk";
                    return;
                }
                // Compares the start of each stored name with this name up to and including its
                // first comma. For "M,42,62" the prefix is "M," with length 2, so the filter is
                // Substring(name,1,2)='M,'. A null DataReader is taken as no match, and the entry
                // is added.
                if (pspi.GetList("cid=" + pspm.Cid.ToString() + " and Substring(name,1," + pspm.Name.Substring(0, pspm.Name.IndexOf(',') + 1).Length.ToString() + ")='" + pspm.Name.Substring(0, pspm.Name.IndexOf(',') + 1).Replace("'", "''") + "'").DataReader == null)
                {
                    pspi.Add(pspm);
                    this.ltlMsg.Text = "操作成功，已保存该信息";
                    this.pnlMsg.Visible = true;
                    this.pnlMsg.CssClass = "actionOk";
                    return;
                }
                // The message quotes only the first character of the name, uppercased. For
                // example, "m,42" shows "M".
                this.ltlMsg.Text = "操作失败，你已经添加了这个分类的相应尺码\"" + pspm.Name.Substring(0, 1).ToUpper() + "\"，但你还可以对其进行修改哦！";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionErr";
            }
            catch
            {
                // Any exception while reading the form or saving lands here and shows the same
                // message as blank input.
                this.ltlMsg.Text = "操作失败，请查看数据格式是否符合要求";
                this.pnlMsg.Visible = true;
                this.pnlMsg.CssClass = "actionErr";
            }
        }
    }
}
