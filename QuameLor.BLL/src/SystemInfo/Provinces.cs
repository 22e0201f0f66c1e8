/*
 * GetList renders one page of regions as an admin table, with name links, an on-use icon and a
 * sort box. GetToolBar builds the breadcrumb back to all provinces. GetChidNode lists the
 * sub-regions in use as option tags.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.WebPage;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:Provinces(省市地区)
	/// </summary>
	public class Provinces
	{
		private readonly IProvinces dal = DataAccess.CreateProvinces();

		/// <summary>
		/// 修改一行中某一列的值（isuse、sort）
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.Provinces GetModel(int id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 地区列表和分页条（地址栏参数 w_d_parentid=0 时为省份）
		/// </summary>
		public string GetList()
		{
			Table table = new Table();
			table.AddHeadCol("", "序号");
			table.AddHeadCol("", "地区名称");
			table.AddHeadCol("", "是否使用");
			table.AddHeadCol("", "排序");
			table.AddRow();
			QuameLor.Common.DataBase.DataByPage list = dal.GetList();
			System.Data.SqlClient.SqlDataReader row = list.DataReader;
			while (row != null && row.Read())
			{
				string id = row["id"].ToString();
				string isuse = row["isuse"].ToString();
				table.AddCol(id);
				// Each name links to the same page with w_d_parentid set to this region's id, so
				// the list is shown again for that parent.
				table.AddCol(string.Format("<a href=\"area_setting.aspx?w_d_parentid={0}\">{1}</a>", id, HttpUtility.HtmlEncode(row["CityName"].ToString())));
				// The isuse value picks the icon file and is copied into the isuse attribute, so a
				// value of 1 shows 1.gif; cid carries the id for the isUse script.
				table.AddCol(string.Format("<img src=\"/App_Themes/admin/style/images/201007/{1}.gif\" alt=\"是否使用\" style=\"cursor:pointer;\" onclick=\"isUse(this)\" cid=\"{0}\" isuse=\"{1}\"/>", id, isuse));
				// Each sort box gets a unique id, txtSort followed by the region id, and SetSort
				// receives that id.
				table.AddCol(string.Format("<input id=\"txtSort{0}\" value=\"{1}\" size=\"5\" onblur=\"SetSort({0})\"/>", id, row["sort"]));
				table.AddRow();
			}
			list.Dispose();
			return table.GetTable() + list.PageToolBar;
		}

		/// <summary>
		/// 列表上方的导航：返回省份列表，以及当前上级地区的名称
		/// </summary>
		public string GetToolBar(int parentId)
		{
			StringBuilder sb = new StringBuilder("<a href=\"area_setting.aspx?w_d_parentid=0\">全部省份</a>");
			// An id of 0 or below skips the lookup; if no parent model comes back, only the
			// all-provinces link is returned.
			QuameLor.Model.SystemInfo.Provinces parent = parentId > 0 ? dal.GetModel(parentId) : null;
			if (parent != null)
			{
				sb.Append(" &gt; " + HttpUtility.HtmlEncode(parent.CityName));
			}
			return sb.ToString();
		}

		/// <summary>
		/// 下级地区的下拉选项（只含使用中的地区）
		/// </summary>
		public string GetChidNode(string parentId)
		{
			StringBuilder sb = new StringBuilder();
			// Convert.ToInt32 turns a null parentId into 0 and throws FormatException for text
			// that is not a number.
			foreach (DataRow row in dal.GetList(Convert.ToInt32(parentId)).Rows)
			{
				// Regions whose isuse is anything other than "1" are left out of the options.
				if (row["isuse"].ToString() == "1")
				{
					sb.AppendFormat("<option value=\"{0}\">{1}</option>", row["id"], HttpUtility.HtmlEncode(row["CityName"].ToString()));
				}
			}
			return sb.ToString();
		}
	}
}
