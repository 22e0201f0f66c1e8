/*
 * Lookups by name or id, add, update and delete go straight to the data layer. GetList turns one
 * page of templates into an HTML admin table with edit and delete links, followed by the paging
 * bar.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:MouldInfo(模板)
	/// </summary>
	public class MouldInfo
	{
		private readonly IMouldInfo dal = DataAccess.CreateMouldInfo();

		/// <summary>
		/// 按模型名称得到模板（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.MouldInfo GetModelName(string Name)
		{
			return dal.GetModelName(Name);
		}

		/// <summary>
		/// 增加一条数据，返回新的 Id
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.MouldInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.SystemInfo.MouldInfo model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.MouldInfo GetModel(int id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 模型列表（后台）和分页条
		/// </summary>
		public string GetList()
		{
			QuameLor.Common.WebPage.Table table = new QuameLor.Common.WebPage.Table();
			table.AddHeadCol("", "编号");
			table.AddHeadCol("", "模型名称");
			table.AddHeadCol("", "模板文件");
			table.AddHeadCol("", "说明");
			table.AddHeadCol("", "状态");
			table.AddHeadCol("", "操作");
			// The header row is closed before any data is added, so each template gets a six-cell
			// row of its own.
			table.AddRow();
			QuameLor.Common.DataBase.DataByPage list = dal.GetList();
			System.Data.SqlClient.SqlDataReader row = list.DataReader;
			// A page with no reader, or with no rows, leaves only the header.
			while (row != null && row.Read())
			{
				table.AddCol(row["Id"].ToString());
				table.AddCol(System.Web.HttpUtility.HtmlEncode(row["Name"].ToString()));
				table.AddCol(System.Web.HttpUtility.HtmlEncode(row["WebPagePath"].ToString()));
				table.AddCol(System.Web.HttpUtility.HtmlEncode(row["Description"].ToString()));
				// Stat "1" shows as enabled; every other value, including an empty one, shows as
				// disabled.
				table.AddCol(row["Stat"].ToString() == "1" ? "启用" : "禁用");
				// For Id 7 the links go to mouldinfo_edit.aspx?id=7 and
				// mouldinfo_list.aspx?action=del&id=7; &amp; is how & is written inside the
				// attribute.
				table.AddCol(string.Format("<a href=\"mouldinfo_edit.aspx?id={0}\">编辑</a> <a href=\"mouldinfo_list.aspx?action=del&amp;id={0}\">删除</a>", row["Id"]));
				table.AddRow();
			}
			list.Dispose();
			return table.GetTable() + list.PageToolBar;
		}
	}
}
