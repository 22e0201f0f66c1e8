/*
 * Stores and loads a member's extended profile row in mx_memberinfo, keyed by UID instead of an
 * identity of its own. Add and Update both take their 51 parameters from ValueParas, so every
 * @-name in their SQL must exist there. The insert column list and its values list follow the same
 * field order. GetModel reads the row back through select * by column name, so it does not depend
 * on column order, but it does need every named column to exist. This class offers no delete and
 * no listing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Member;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// 数据访问类:MemberInfo(会员资料，UID 与 mx_memberaccount 相同)
	/// </summary>
	public class MemberInfo:IMemberInfo
	{
		#region IMemberInfo 成员

		/// <summary>
		/// 增加一条数据（注册时由 MemberAccount.Add 调用）
		/// </summary>
		public void Add(QuameLor.Model.Member.MemberInfo model)
		{
			// UID is taken from the model and inserted explicitly, so the caller must set it
			// first; the insert does not return an identity.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_memberinfo(");
			// The columns are written eight to a line, and each line has a matching line of
			// @-values below. Adding a field means changing both lists and ValueParas together.
			strSql.Append("UID,PrivacySettings,TrueName,Title,Photo,Birthday,PapersType,PapersNumber,");
			strSql.Append("Origin,Nation,Sex,Marriage,Education,GraduateSchool,Province,City,");
			strSql.Append("Borough,Address,Zip,OfficePhone,HomePhone,MobilePhone,HandPhone,Fax,");
			strSql.Append("PersonWebSite,QQ,MSN,ICQ,UC,LifeHobbies,CultureHobbies,Entertainment,");
			strSql.Append("SportsHobbies,OtherHobbies,IncName,Department,Positions,WorkRange,IncAddress,MonthlyInCome,");
			strSql.Append("AddressType,Height,Weight,Carer,Industry,InCome,ShoesSize,ColorList,");
			strSql.Append("StyleList,FaverBrand,IntroducSelf)");
			strSql.Append(" values (");
			strSql.Append("@UID,@PrivacySettings,@TrueName,@Title,@Photo,@Birthday,@PapersType,@PapersNumber,");
			strSql.Append("@Origin,@Nation,@Sex,@Marriage,@Education,@GraduateSchool,@Province,@City,");
			strSql.Append("@Borough,@Address,@Zip,@OfficePhone,@HomePhone,@MobilePhone,@HandPhone,@Fax,");
			strSql.Append("@PersonWebSite,@QQ,@MSN,@ICQ,@UC,@LifeHobbies,@CultureHobbies,@Entertainment,");
			strSql.Append("@SportsHobbies,@OtherHobbies,@IncName,@Department,@Positions,@WorkRange,@IncAddress,@MonthlyInCome,");
			strSql.Append("@AddressType,@Height,@Weight,@Carer,@Industry,@InCome,@ShoesSize,@ColorList,");
			strSql.Append("@StyleList,@FaverBrand,@IntroducSelf)");
			// The result of ExecuteSql is discarded; the method returns nothing.
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.Member.MemberInfo model)
		{
			// Reuses the same 51 parameters as Add; @UID appears only in the where clause, so it
			// selects the row and is never itself changed.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql = new StringBuilder();
			// Every profile column is written from the model, so each field must hold the value
			// meant to be stored, not only the one being changed; starting from a model loaded by
			// GetModel keeps the other fields as they are.
			strSql.Append("update mx_memberinfo set ");
			strSql.Append("PrivacySettings=@PrivacySettings,TrueName=@TrueName,Title=@Title,Photo=@Photo,Birthday=@Birthday,");
			strSql.Append("PapersType=@PapersType,PapersNumber=@PapersNumber,Origin=@Origin,Nation=@Nation,Sex=@Sex,");
			strSql.Append("Marriage=@Marriage,Education=@Education,GraduateSchool=@GraduateSchool,Province=@Province,City=@City,");
			strSql.Append("Borough=@Borough,Address=@Address,Zip=@Zip,OfficePhone=@OfficePhone,HomePhone=@HomePhone,");
			strSql.Append("MobilePhone=@MobilePhone,HandPhone=@HandPhone,Fax=@Fax,PersonWebSite=@PersonWebSite,QQ=@QQ,");
			strSql.Append("MSN=@MSN,ICQ=@ICQ,UC=@UC,LifeHobbies=@LifeHobbies,CultureHobbies=@CultureHobbies,");
			strSql.Append("Entertainment=@Entertainment,SportsHobbies=@SportsHobbies,OtherHobbies=@OtherHobbies,IncName=@IncName,Department=@Department,");
			strSql.Append("Positions=@Positions,WorkRange=@WorkRange,IncAddress=@IncAddress,MonthlyInCome=@MonthlyInCome,AddressType=@AddressType,");
			strSql.Append("Height=@Height,Weight=@Weight,Carer=@Carer,Industry=@Industry,InCome=@InCome,");
			strSql.Append("ShoesSize=@ShoesSize,ColorList=@ColorList,StyleList=@StyleList,FaverBrand=@FaverBrand,IntroducSelf=@IntroducSelf");
			strSql.Append(" where UID=@UID ");
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.MemberInfo GetModel(int UID)
		{
			// model stays null unless a row is read, so a missing UID or a null reader returns
			// null.
			QuameLor.Model.Member.MemberInfo model = null;
			StringBuilder strSql = new StringBuilder();
			// select * lets the mapping below read by column name; top 1 caps the result at one
			// row.
			strSql.Append("select  top 1 * from mx_memberinfo ");
			strSql.Append(" where UID=@UID ");
			SqlParameter[] parameters = {
					new SqlParameter("@UID", SqlDbType.Int,4)};
			parameters[0].Value = UID;
			// The using block disposes the reader even if a conversion below throws.
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Member.MemberInfo();
					// The integer and date fields go through Convert.ToInt32 and
					// Convert.ToDateTime, which throw for DBNull, so UID, PrivacySettings, Sex and
					// Birthday must hold values. The string fields use Convert.ToString, which
					// turns DBNull into an empty string.
					model.UID = Convert.ToInt32(dataReader["UID"]);
					model.PrivacySettings = Convert.ToInt32(dataReader["PrivacySettings"]);
					model.TrueName = Convert.ToString(dataReader["TrueName"]);
					model.Title = Convert.ToString(dataReader["Title"]);
					model.Photo = Convert.ToString(dataReader["Photo"]);
					model.Birthday = Convert.ToDateTime(dataReader["Birthday"]);
					model.PapersType = Convert.ToString(dataReader["PapersType"]);
					model.PapersNumber = Convert.ToString(dataReader["PapersNumber"]);
					model.Origin = Convert.ToString(dataReader["Origin"]);
					model.Nation = Convert.ToString(dataReader["Nation"]);
					model.Sex = Convert.ToInt32(dataReader["Sex"]);
					model.Marriage = Convert.ToString(dataReader["Marriage"]);
					model.Education = Convert.ToString(dataReader["Education"]);
					model.GraduateSchool = Convert.ToString(dataReader["GraduateSchool"]);
					model.Province = Convert.ToString(dataReader["Province"]);
					model.City = Convert.ToString(dataReader["City"]);
					model.Borough = Convert.ToString(dataReader["Borough"]);
					model.Address = Convert.ToString(dataReader["Address"]);
					model.Zip = Convert.ToString(dataReader["Zip"]);
					model.OfficePhone = Convert.ToString(dataReader["OfficePhone"]);
					model.HomePhone = Convert.ToString(dataReader["HomePhone"]);
					model.MobilePhone = Convert.ToString(dataReader["MobilePhone"]);
					model.HandPhone = Convert.ToString(dataReader["HandPhone"]);
					model.Fax = Convert.ToString(dataReader["Fax"]);
					model.PersonWebSite = Convert.ToString(dataReader["PersonWebSite"]);
					model.QQ = Convert.ToString(dataReader["QQ"]);
					model.MSN = Convert.ToString(dataReader["MSN"]);
					model.ICQ = Convert.ToString(dataReader["ICQ"]);
					model.UC = Convert.ToString(dataReader["UC"]);
					model.LifeHobbies = Convert.ToString(dataReader["LifeHobbies"]);
					model.CultureHobbies = Convert.ToString(dataReader["CultureHobbies"]);
					model.Entertainment = Convert.ToString(dataReader["Entertainment"]);
					model.SportsHobbies = Convert.ToString(dataReader["SportsHobbies"]);
					model.OtherHobbies = Convert.ToString(dataReader["OtherHobbies"]);
					model.IncName = Convert.ToString(dataReader["IncName"]);
					model.Department = Convert.ToString(dataReader["Department"]);
					model.Positions = Convert.ToString(dataReader["Positions"]);
					model.WorkRange = Convert.ToString(dataReader["WorkRange"]);
					model.IncAddress = Convert.ToString(dataReader["IncAddress"]);
					// MonthlyInCome, Height, Weight, InCome and ShoesSize are strings both here
					// and in ValueParas (NVarChar 50), so they are copied as text with no numeric
					// parsing.
					model.MonthlyInCome = Convert.ToString(dataReader["MonthlyInCome"]);
					model.AddressType = Convert.ToString(dataReader["AddressType"]);
					model.Height = Convert.ToString(dataReader["Height"]);
					model.Weight = Convert.ToString(dataReader["Weight"]);
					model.Carer = Convert.ToString(dataReader["Carer"]);
					model.Industry = Convert.ToString(dataReader["Industry"]);
					model.InCome = Convert.ToString(dataReader["InCome"]);
					model.ShoesSize = Convert.ToString(dataReader["ShoesSize"]);
					model.ColorList = Convert.ToString(dataReader["ColorList"]);
					model.StyleList = Convert.ToString(dataReader["StyleList"]);
					model.FaverBrand = Convert.ToString(dataReader["FaverBrand"]);
					model.IntroducSelf = Convert.ToString(dataReader["IntroducSelf"]);
				}
			}
			return model;
		}

		public IDbDataParameter[] ValueParas(QuameLor.Model.Member.MemberInfo model)
		{
			// Names, addresses, hobbies and similar text are NVarChar. Phones, Zip, Photo,
			// PapersNumber, the web and messenger ids, and the two list fields are VarChar.
			// Declared sizes run from 20 for Zip to 1000 for IntroducSelf.
			SqlParameter[] parameters = {
					new SqlParameter("@UID", SqlDbType.Int,4),
					new SqlParameter("@PrivacySettings", SqlDbType.Int,4),
					new SqlParameter("@TrueName", SqlDbType.NVarChar,50),
					new SqlParameter("@Title", SqlDbType.NVarChar,50),
					new SqlParameter("@Photo", SqlDbType.VarChar,200),
					new SqlParameter("@Birthday", SqlDbType.DateTime),
					new SqlParameter("@PapersType", SqlDbType.NVarChar,50),
					new SqlParameter("@PapersNumber", SqlDbType.VarChar,50),
					new SqlParameter("@Origin", SqlDbType.NVarChar,50),
					new SqlParameter("@Nation", SqlDbType.NVarChar,50),
					new SqlParameter("@Sex", SqlDbType.Int,4),
					new SqlParameter("@Marriage", SqlDbType.NVarChar,50),
					new SqlParameter("@Education", SqlDbType.NVarChar,50),
					new SqlParameter("@GraduateSchool", SqlDbType.NVarChar,100),
					new SqlParameter("@Province", SqlDbType.NVarChar,50),
					new SqlParameter("@City", SqlDbType.NVarChar,50),
					new SqlParameter("@Borough", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,200),
					new SqlParameter("@Zip", SqlDbType.VarChar,20),
					new SqlParameter("@OfficePhone", SqlDbType.VarChar,50),
					new SqlParameter("@HomePhone", SqlDbType.VarChar,50),
					new SqlParameter("@MobilePhone", SqlDbType.VarChar,50),
					new SqlParameter("@HandPhone", SqlDbType.VarChar,50),
					new SqlParameter("@Fax", SqlDbType.VarChar,50),
					new SqlParameter("@PersonWebSite", SqlDbType.VarChar,200),
					new SqlParameter("@QQ", SqlDbType.VarChar,50),
					new SqlParameter("@MSN", SqlDbType.VarChar,100),
					new SqlParameter("@ICQ", SqlDbType.VarChar,50),
					new SqlParameter("@UC", SqlDbType.VarChar,50),
					new SqlParameter("@LifeHobbies", SqlDbType.NVarChar,200),
					new SqlParameter("@CultureHobbies", SqlDbType.NVarChar,200),
					new SqlParameter("@Entertainment", SqlDbType.NVarChar,200),
					new SqlParameter("@SportsHobbies", SqlDbType.NVarChar,200),
					new SqlParameter("@OtherHobbies", SqlDbType.NVarChar,200),
					new SqlParameter("@IncName", SqlDbType.NVarChar,100),
					new SqlParameter("@Department", SqlDbType.NVarChar,100),
					new SqlParameter("@Positions", SqlDbType.NVarChar,100),
					new SqlParameter("@WorkRange", SqlDbType.NVarChar,100),
					new SqlParameter("@IncAddress", SqlDbType.NVarChar,200),
					new SqlParameter("@MonthlyInCome", SqlDbType.NVarChar,50),
					new SqlParameter("@AddressType", SqlDbType.NVarChar,50),
					new SqlParameter("@Height", SqlDbType.NVarChar,50),
					new SqlParameter("@Weight", SqlDbType.NVarChar,50),
					new SqlParameter("@Carer", SqlDbType.NVarChar,50),
					new SqlParameter("@Industry", SqlDbType.NVarChar,50),
					new SqlParameter("@InCome", SqlDbType.NVarChar,50),
					new SqlParameter("@ShoesSize", SqlDbType.NVarChar,50),
					new SqlParameter("@ColorList", SqlDbType.VarChar,500),
					new SqlParameter("@StyleList", SqlDbType.VarChar,500),
					new SqlParameter("@FaverBrand", SqlDbType.NVarChar,200),
					new SqlParameter("@IntroducSelf", SqlDbType.NVarChar,1000)};
			// Each line copies one model property as it is, UID included; nothing is checked or
			// trimmed here.
			parameters[0].Value = model.UID;
			parameters[1].Value = model.PrivacySettings;
			parameters[2].Value = model.TrueName;
			parameters[3].Value = model.Title;
			parameters[4].Value = model.Photo;
			parameters[5].Value = model.Birthday;
			parameters[6].Value = model.PapersType;
			parameters[7].Value = model.PapersNumber;
			parameters[8].Value = model.Origin;
			parameters[9].Value = model.Nation;
			parameters[10].Value = model.Sex;
			parameters[11].Value = model.Marriage;
			parameters[12].Value = model.Education;
			parameters[13].Value = model.GraduateSchool;
			parameters[14].Value = model.Province;
			parameters[15].Value = model.City;
			parameters[16].Value = model.Borough;
			parameters[17].Value = model.Address;
			parameters[18].Value = model.Zip;
			parameters[19].Value = model.OfficePhone;
			parameters[20].Value = model.HomePhone;
			parameters[21].Value = model.MobilePhone;
			parameters[22].Value = model.HandPhone;
			parameters[23].Value = model.Fax;
			parameters[24].Value = model.PersonWebSite;
			parameters[25].Value = model.QQ;
			parameters[26].Value = model.MSN;
			parameters[27].Value = model.ICQ;
			parameters[28].Value = model.UC;
			parameters[29].Value = model.LifeHobbies;
			parameters[30].Value = model.CultureHobbies;
			parameters[31].Value = model.Entertainment;
			parameters[32].Value = model.SportsHobbies;
			parameters[33].Value = model.OtherHobbies;
			parameters[34].Value = model.IncName;
			parameters[35].Value = model.Department;
			parameters[36].Value = model.Positions;
			parameters[37].Value = model.WorkRange;
			parameters[38].Value = model.IncAddress;
			parameters[39].Value = model.MonthlyInCome;
			parameters[40].Value = model.AddressType;
			parameters[41].Value = model.Height;
			parameters[42].Value = model.Weight;
			parameters[43].Value = model.Carer;
			parameters[44].Value = model.Industry;
			parameters[45].Value = model.InCome;
			parameters[46].Value = model.ShoesSize;
			parameters[47].Value = model.ColorList;
			parameters[48].Value = model.StyleList;
			parameters[49].Value = model.FaverBrand;
			parameters[50].Value = model.IntroducSelf;
			return parameters;
		}
		#endregion
	}
}
