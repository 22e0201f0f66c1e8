/*
 * Prepares back-office WebForms controls: a date text box, drop-down lists filled from a database
 * table through SQLServerHelper.Query, and validation attributes rendered on a text box for client
 * script.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using QuameLor.Common.DataBase;

namespace QuameLor.Common.WebPage
{
    /// <summary>
    /// 后台表单控件的初始化
    /// </summary>
    public static class WebControl
    {
        /// <summary>
        /// 设为日期输入框（点击弹出 WdatePicker 日期选择）
        /// </summary>
        public static void SetDate(TextBox textBox)
        {
            textBox.CssClass = "Wdate";
            // The click handler calls WdatePicker(), so the page must also load the script that
            // defines it.
            textBox.Attributes["onclick"] = "WdatePicker()";
        }

        /// <summary>
        /// 从数据表装载下拉列表
        /// </summary>
        /// <param name="dropDownList">下拉列表</param>
        /// <param name="valueField">值字段</param>
        /// <param name="textField">文本字段</param>
        /// <param name="tableName">数据表</param>
        public static void SetDropDownList(DropDownList dropDownList, string valueField, string textField, string tableName)
        {
            SetDropDownList(dropDownList, valueField, textField, tableName, false);
        }

        /// <summary>
        /// 从数据表装载下拉列表
        /// </summary>
        /// <param name="dropDownList">下拉列表</param>
        /// <param name="valueField">值字段</param>
        /// <param name="textField">文本字段</param>
        /// <param name="tableName">数据表</param>
        /// <param name="addAll">是否在首项加上值为空的“全部”</param>
        public static void SetDropDownList(DropDownList dropDownList, string valueField, string textField, string tableName, bool addAll)
        {
            StringBuilder strSql = new StringBuilder();
            // For valueField ID, textField Name and table T this builds select ID,Name from T; the
            // same names are read back from each row, so each must be a plain column name.
            strSql.Append("select " + valueField + "," + textField);
            strSql.Append(" from " + tableName);
            DataSet ds = SQLServerHelper.Query(strSql.ToString());
            // Old items are cleared first, so a repeat call replaces the list instead of appending
            // to it.
            dropDownList.Items.Clear();
            if (addAll)
            {
                // The All item has an empty value and always comes before the table rows.
                dropDownList.Items.Add(new ListItem("全部", string.Empty));
            }
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Rows keep the order the database returns, since the query has no order by; a
                // NULL field becomes an empty string.
                dropDownList.Items.Add(new ListItem(row[textField].ToString(), row[valueField].ToString()));
            }
        }

        /// <summary>
        /// 设置客户端验证属性（由表单的 CheckForm() 读取）
        /// </summary>
        /// <param name="textBox">文本框</param>
        /// <param name="tip">提示信息</param>
        /// <param name="validateType">验证类型，如 isnull、isint、isfloat、isemail、no</param>
        /// <param name="warning">必填/选填说明</param>
        /// <param name="error">验证失败时的信息</param>
        public static void Validate(TextBox textBox, string tip, string validateType, string warning, string error)
        {
            // Each call overwrites any earlier values of these four attributes.
            textBox.Attributes["tip"] = tip;
            textBox.Attributes["validatetype"] = validateType;
            textBox.Attributes["warning"] = warning;
            textBox.Attributes["error"] = error;
        }
    }
}
