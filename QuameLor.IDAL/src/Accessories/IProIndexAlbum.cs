/*
 * Data-access contract for ProIndexAlbum models, with whole-model or single-column Amend and both
 * a full model list and a DataByPage list.
 */
using System;
using System.Data;
using QuameLor.Common.DataBase;
using QuameLor.Model.Accessories;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层ProIndexAlbum
	/// </summary>
	public interface IProIndexAlbum
	{
		int Add(QuameLor.Model.Accessories.ProIndexAlbum model);
		void Amend(QuameLor.Model.Accessories.ProIndexAlbum model);
		void Delete(string id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Accessories.ProIndexAlbum GetModelByID(int id);
		List<QuameLor.Model.Accessories.ProIndexAlbum> GetAll();
		DataByPage GetList();
		/// <summary>
		/// Unlike GetList, the caller supplies the filter text, page size and ordering field.
		/// </summary>
		DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield);
	}
}
