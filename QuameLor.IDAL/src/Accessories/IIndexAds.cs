/*
 * Data-access contract for IndexAds models. Amend has two forms: one saves a whole model, and the
 * other sets a single column, named as text, to a value and returns an int.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.Accessories;
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层IndexAds
	/// </summary>
	public interface IIndexAds
	{
		int Add(QuameLor.Model.Accessories.IndexAds model);
		void Amend(QuameLor.Model.Accessories.IndexAds model);
		void Delete(string id);
		int Amend(int id, String columnName, object value);
		QuameLor.Model.Accessories.IndexAds GetModelByID(int id);
		List<QuameLor.Model.Accessories.IndexAds> GetAll();
		DataByPage GetList();
	}
}
