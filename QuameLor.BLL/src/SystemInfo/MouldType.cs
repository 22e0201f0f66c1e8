/*
 * Add, update, delete and lookup of categories go straight to the data layer. GetList renders
 * every category in the DataTable the data layer returns into an HTML table with edit and delete
 * links. Unlike the other lists, no paging bar is appended.
 */
using System;
using System.Data;
using System.Web;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.WebPage;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:MouldType(模型类别)
	/// </summary>
	public class MouldType
	{
		private readonly IMouldType dal = DataAccess.CreateMouldType();

		/// <summary>
		/// 增加一条数据，返回新的 Id
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.MouldType model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.SystemInfo.MouldType model)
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
		public QuameLor.Model.SystemInfo.MouldType GetModel(int id)
		{
			return dal.GetModel(id);
		}

		/// <summary>
		/// 模型类别列表（编辑、删除链接）
		/// </summary>
		public string GetList()
		{
			Table table = new Table();
			table.AddHeadCol("", "编号");
			table.AddHeadCol("", "类别名称");
			table.AddHeadCol("", "描述");
			table.AddHeadCol("", "添加时间");
			table.AddHeadCol("", "操作");
			table.AddRow();
			// Every row the DataTable holds is rendered; an empty table yields only the header
			// row.
			foreach (DataRow row in dal.GetList().Rows)
			{
				table.AddCol(row["Id"].ToString());
				table.AddCol(HttpUtility.HtmlEncode(row["Name"].ToString()));
				table.AddCol(HttpUtility.HtmlEncode(row["Description"].ToString()));
				table.AddCol(row["AddTime"].ToString());
				// Id 3 produces mouldtype_edit.aspx?id=3 and mouldtype_list.aspx?action=del&id=3.
				table.AddCol(string.Format("<a href=\"mouldtype_edit.aspx?id={0}\">编辑</a> <a href=\"mouldtype_list.aspx?action=del&amp;id={0}\">删除</a>", row["Id"]));
				table.AddRow();
			}
			return table.GetTable();
		}
	}
}
